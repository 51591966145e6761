/*
 * Runs one race scene. Awake publishes the instance, starts the music and spawns the selected car
 * from the pool; Start resets GameDate. Update then steps the status from WaitStart through a
 * one-second countdown to Gaming, where it applies the N2O boost. GameOver is static and called
 * from Car collisions; it stops the music, stores the best score and shows the result UI.
 */
using UnityEngine;

/// <summary>
/// 游戏管理类
/// </summary>
public class GameManger : MonoBehaviour {

	public static GameManger inter;

	public CarContainer carContainer;

	public static Car selectCar;

	public static CarContainer getCarContainer{
		get{return inter.carContainer;}
	}

	private static Car curCar;

	public static Car getCurCar{
		get{return curCar;}
		set{curCar = value;}
	}

	private float time;

	//是否能使用氮气加速
	private bool canAccelerate = true;

	private void Awake(){
		inter = this;
		AudionManger.inter.Play("GameMusice",true);
		getCurCar = ObjectPool.AddCar(selectCar,Vector3.zero);
	}

	private void Start () {
		GameDate.Init();
	}
	

	private void Update () {
		switch(GameDate.gameStatus)
		{
		case GameStatus.WaitStart:
			WaitStart();
			break;
		case GameStatus.Countdown:
			Countdown();
			break;
		case GameStatus.Gaming:
			PlayerAccelerate();
			break;
		case GameStatus.GameOver:
			break;
		}
	}

	private void WaitStart(){
		GameDate.gameStatus = GameStatus.Countdown;
	}

	private void Countdown(){
		// Ticks once per second; from 4 it logs 4, 3, 2, 1, 0, and the fifth tick, which reaches
		// -1, starts the race.
		if(Time.time - time >= 1f)
		{
			time = Time.time;
			Debug.Log("Countdown:" + GameDate.countdown);
			GameDate.countdown --;

			if(GameDate.countdown < 0)
			{
				GameDate.gameStatus = GameStatus.Gaming;
				WaitUI.Hide();
				GameUI.Show();
			}
		}
	}

	private void PlayerAccelerate(){
		if(curCar.isUseN2O)
		{
			// The boost doubles speed and drains 20 N2O per second, so a full tank of 100 lasts
			// about 5 s. At 2 or below, the boost ends itself, and canAccelerate stays false until
			// a frame sees the boost off.
			if(curCar.N2O > 2 && canAccelerate)
			{
				GameDate.speedMultiple = 2;
				curCar.N2O -= 20f * Time.deltaTime;
			}
			else
			{
				GameDate.speedMultiple = 1;
				canAccelerate = false;
				curCar.UseN2O(false);
				Debug.Log("Accelerated!");
			}
		}
		else
		{
			canAccelerate = true;
			GameDate.speedMultiple = 1;
		}
	}

	//游戏结束
	public static void GameOver()
	{
		AudionManger.inter.StopMusice();

		GameDate.gameStatus = GameStatus.GameOver;

		if(GameDate.gameScore > PlayerDate.bestScore)
		{
			PlayerDate.bestScore = GameDate.gameScore;
		}
		PlayerDate.Save();

		GameOverUI.Show();
	}
}
