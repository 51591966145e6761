/*
 * Drives one car, either the player's or an AI car, chosen by carType and dispatched from Update
 * on every unpaused frame. The player path eases speed toward a target, reads tilt (or the A/D
 * keys in the Windows editor) and calls Shift for sideways motion. The AI path moves forward at a
 * fixed speed and may make one lane change picked by AIToShift. Shift moves the car sideways and
 * sets a yaw that Move eases toward, and canShift keeps x within ±GameSetting.maxShiftDir. Trigger
 * contacts end the game, stop AI cars or collect props.
 */
using UnityEngine;

public class Car : MonoBehaviour {

	public CarType carType;      //车辆控制类型

	[HideInInspector]
	public bool show = true;     //车辆显示

	[HideInInspector]
	public bool defulOpen;       //默认解锁

	[HideInInspector]
	public bool purchased;

	[HideInInspector]
	public int price;            //价格

	[HideInInspector]
	public float moveSpeed = 30;    //默认移动速度

	[HideInInspector]
	public float accel = 10;        //加速度

	[HideInInspector]
	public float shiftSpeed = 20;   //变道速度

	[HideInInspector]
	public float maxN2O = 100;			//最大NO2值

	private float targetSpeed;


	/// <summary>
	/// A lane maps to x as lane*4-4: lane 0 sits at -4, lane 1 at 0 and lane 2 at 4.
	/// </summary>
	private int trackNmuber = 1;    //车辆行驶的车道，1中间车道 0左边车道，2又车道

	private int targetTrackNumber = 1;

	private float shiftAngle;       //当前车辆移动偏移角度

	/// <summary>
	/// Cleared when an AI car touches a Player-tagged collider; from then on AIMove does nothing
	/// for this car.
	/// </summary>
	private bool canMove = true;

	private AudionObject audionObj;

	private bool brakeing;          //刹车中
	public bool isBrakes{
		get{return brakeing;}
		set{brakeing = value;}
	}

	public bool isUseN2O{
		get{return useN2O;}
	}

	public float getMoveSpeed{
		get{return curMoveSpeed;}
	}

	public float N2O{
		get{return curN2O;}
		set{
			// Clamps the value into 0..maxN2O: with maxN2O 100, setting 120 stores 100 and setting
			// -5 stores 0.
			if(value >= 0 && value <= maxN2O)
			{
				curN2O = value;
			}
			if(value < 0)
			{
				curN2O = 0;
			}
			if(value > maxN2O)
			{
				curN2O = maxN2O;
			}
		}
	}
	public float getMaxN2O{
		get{return maxN2O;}
	}
	private bool useN2O;				//使用NO2加速中
	

	private float curMoveSpeed; //当前移动速度
	
	private float curN2O;        //当前剩余NO2值

	private Transform myTransform;

	private float targetAngles;

	private float curAngles;       //当前车辆角度


	private bool shifted;       //已经做过变道选择

	

	//初始化
	public void Init()
	{
		// Reset on every spawn from the pool, so a reused AI car can choose a lane change again.
		shifted = false;

		//检测是否已经购买
		if(PlayerPrefs.GetString("BuyCar"+ gameObject.name) == "Buy")
		{
			purchased = true;
		}
	}

	//购买
	public void ToBuy()
	{
		//游戏币减少
		PlayerDate.playerGold -= price;

		// The key uses the GameObject name, which Init reads back; the pool renames clones to the
		// prefab name, so the key stays the same across spawns.
		PlayerPrefs.SetString("BuyCar" + this.gameObject.name,"Buy");
		purchased = true;
		PlayerDate.Save();
	}

	//设置车辆行驶的车道
	public void SetTrackNumber(int no)
	{
		trackNmuber = no;
		targetTrackNumber = no;
	}
	private void Start () {
		myTransform = transform;
	}
	
	// Update is called once per frame
	void Update () {
		if(!GameDate.gamePuash)
		{
			switch(carType)
			{
			case CarType.Player:
				// Keeps the player's rigidbody awake every frame, even before the race starts.
				rigidbody.WakeUp();
				if(GameDate.gameStatus == GameStatus.Gaming)
				{
					Move();
				}
				break;
			case CarType.GeneralAI:
				AIMove();
				break;
			}
		}
	}

	void OnTriggerEnter(Collider other){
		switch(other.tag){
		// Any Enemy-tagged trigger ends the run, plays the hit sound and the camera animation, and
		// ends and empties the boost.
		case "Enemy":
			GameManger.GameOver();
			AudionManger.inter.Play("CarHit");
			GameCamera.mainCamera.animation.Play();
			UseN2O(false);
			N2O = 0;
			break;
		case "Player":
			// Reached when an AI car's trigger meets the player's car; that AI car then stops for
			// good.
			canMove = false;
			break;
		case "Props":
			if(carType == CarType.Player)
			{
				other.GetComponent<Props>().Initiate();
			}
			break;
		}
	}

	//玩家控制
	public void Move()
	{
		if(!isBrakes)
		{
			targetSpeed = moveSpeed * GameDate.speedMultiple;
		}
		else
		{
			targetSpeed = 0;
		}

		// Speed steps toward targetSpeed by accel per second and never lands on it exactly, so it
		// jitters within one step of it; with moveSpeed 30, a multiplier of 2 and accel 10,
		// climbing from 30 to 60 takes about 3 s.
		if(curMoveSpeed < targetSpeed)
		{
			curMoveSpeed += Time.deltaTime * accel;
		}
		else
		{
			curMoveSpeed -= Time.deltaTime * accel;
		}
		GameDate.gameDistance += curMoveSpeed * Time.deltaTime;

		myTransform.Translate(0,0,curMoveSpeed * Time.deltaTime);

		// Eases the yaw toward the angle Shift chose, closing about ten times the remaining gap
		// per second.
		curAngles += (targetAngles - curAngles) * Time.deltaTime * 10;

		myTransform.localEulerAngles = new Vector3(0,curAngles,0);

		Vector3 n = Input.acceleration;

		//编辑器中模拟方向盘控制
		if(Application.platform == RuntimePlatform.WindowsEditor)
		{
			if(Input.GetKey(KeyCode.A))
			{
				n = new Vector3(-1f,0,0);
			}
			else if(Input.GetKey(KeyCode.D))
			{
				n = new Vector3(1f,0,0);
			}
			else
			{
				n = new Vector3(0,0,0);
			}
		}
		// The size of the tilt scales both sideways speed and yaw: n.x = -0.5 with shiftSpeed 20
		// moves the car left 10 units per second and aims it at -20 degrees.
		shiftAngle = Mathf.Abs(n.x);

		if(n.x < 0)
		{
			Shift(true);
			// Tilt beyond 0.4 plays the shift sound; the handle is kept so that a level device can
			// stop it.
			if(n.x < -0.4f)
			{
				audionObj = AudionManger.inter.Play("Shift",false,true);
			}
		}
		else if(n.x > 0)
		{
			Shift(false);
			if(n.x > 0.4f)
			{
				audionObj = AudionManger.inter.Play("Shift",false,true);
			}
		}
		else
		{
			targetAngles = 0;
			if(audionObj != null)
			{
				Debug.Log("Stop Sifht Sound");
				audionObj.Stop();
				audionObj = null;
			}
		}
	}

	//刹车
	public void Brakes(bool doIt)
	{
		if(doIt)
		{
			AudionManger.inter.Play("Brakes",false,true);
		}
		isBrakes = doIt;
		// Both pressing and releasing the brake empty the N2O tank and end any boost.
		N2O = 0;
		UseN2O(false);
	}

	//使用氮气加速
	public void UseN2O(bool use)
	{
		// A request to start the boost is ignored unless the tank is full; a request to stop it
		// always applies.
		if(use && N2O < maxN2O)
		{
			
		}
		else
		{
			if(use)
			{
				AudionManger.inter.Play("UseN2O");
			}
			useN2O = use;
		}
	}
	//AI控制
	private void AIMove()
	{
		if(canMove)
		{
			// After game over, an AI car the player has passed by more than 5 units that sits
			// within 3 units sideways steers aside at half tilt: from lanes 0 and 1 it goes right,
			// from lane 2 it goes left.
			if(GameManger.getCurCar.transform.position.z - myTransform.position.z > 5
			   && GameDate.gameStatus == GameStatus.GameOver)
			{
				if(Mathf.Abs(myTransform.position.x - GameManger.getCurCar.transform.position.x) < 3) 
				{
					if (trackNmuber == 0) {
						Shift (false);
					} 
					if (trackNmuber == 1) {
						Shift (false);
					}
					if (trackNmuber == 2){
						Shift (true);
					}
					shiftAngle = 0.5f;
					Debug.Log("AIShift!");
				}
			}
			// AI cars advance at a fixed 15 units per second and ignore speedMultiple.
			myTransform.Translate(0,0,15*Time.deltaTime);

			// Once the car is less than 30 units ahead of the player, it may choose a lane change.
			if(myTransform.position.z - GameManger.getCurCar.transform.position.z < 30)
			{
				AIToShift();
			}

			float xPos = targetTrackNumber * 4 - 4;

			// Drifts at 0.15 tilt (3 units per second with shiftSpeed 20) until x passes the
			// centre of the target lane, then adopts that lane; a 4-unit change takes about 1.3 s.
			if(targetTrackNumber != trackNmuber)
			{
				if(targetTrackNumber < trackNmuber)
				{
					shiftAngle = 0.15f;
					Shift(true);

					if(myTransform.position.x < xPos)
					{
						trackNmuber = targetTrackNumber;
						shiftAngle = 0f;
					}
				}
				else
				{
					shiftAngle = 0.15f;
					Shift(false);

					if(myTransform.position.x > xPos)
					{
						trackNmuber = targetTrackNumber;
						shiftAngle = 0f;
					}
				}
			}
		}
	}

	//AI选择变道
	public void AIToShift()
	{
		// Decides at most once per spawn, and never when the car is within 3 units sideways of the
		// player or while GameSetting.aiShiftOff is set.
		if(shifted || Mathf.Abs(myTransform.position.x - GameManger.getCurCar.transform.position.x) < 3 || GameSetting.aiShiftOff)
		{
			return;
		}
		shifted = true;

		//50% 概率变道
		int p = Random.Range(0,2);
		// The integer Random.Range(0,2) yields 0 or 1.
		if(p == 0)
		{
			return;
		}
		// Moves the target one lane toward the player's side and stays within lanes 0..2; when x
		// matches the player's exactly, nothing changes.
		if(myTransform.position.x < GameManger.getCurCar.transform.position.x)
		{
			if(targetTrackNumber < 2)
			{
				targetTrackNumber += 1;
			}
		}
		if(myTransform.position.x > GameManger.getCurCar.transform.position.x)
		{
			if(targetTrackNumber > 0)
			{
				targetTrackNumber -= 1;
			}
		}
	}

	//变道
	private void Shift(bool left)
	{
		if(left)
		{
			if(canShift)
			{
				myTransform.Translate(-shiftSpeed * shiftAngle * Time.deltaTime,0,0);
				targetAngles = -40f * shiftAngle;
			}
			else
			{
				targetAngles = 0;
			}
		}
		else
		{
			if(canShift)
			{
				myTransform.Translate(shiftSpeed * shiftAngle * Time.deltaTime, 0, 0);
				targetAngles = 40f * shiftAngle;
			}
			else
			{
				targetAngles = 0;
			}
		}
	}

	//判断左右二个方向能否变道
	private bool canShift{
		get{
			// Reading this has a side effect: an x beyond ±maxShiftDir is snapped back to the
			// limit and false is returned, so Shift straightens the car.
			if(myTransform.position.x >= - GameSetting.maxShiftDir 
			   && myTransform.position.x <= GameSetting.maxShiftDir)
			{
				return true;
			}
			if(myTransform.position.x < - GameSetting.maxShiftDir)
			{
				myTransform.position = new Vector3(- GameSetting.maxShiftDir,myTransform.position.y,myTransform.position.z);
			}
			if(myTransform.position.x > GameSetting.maxShiftDir)
			{
				myTransform.position = new Vector3(GameSetting.maxShiftDir,myTransform.position.y,myTransform.position.z);
			}
			return false;
		}
	}

}
