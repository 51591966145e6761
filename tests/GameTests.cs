// 游戏的测试：经由示例的预制体和场景启动游戏，用替身的帧调用推进
using System.Linq;
using UnityEngine;
using Xunit;

//游戏保存静态状态，测试逐个运行
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
	/// <summary>
	/// Read fresh each time, since every StartGame loads a new Game scene with a new player car.
	/// </summary>
	static Car car { get { return GameManger.getCurCar; } }

	//清空保存的数据，从 Init 场景重新开始
	static void StartGame(int gold = 0, int best = 0)
	{
		// This clears only the in-memory values, so the file keeps whatever the last Save wrote.
		PlayerPrefs.DeleteAll();
		PlayerPrefs.SetInt("PlayerGold", gold);
		PlayerPrefs.SetInt("BestScore", best);
		Time.time = 0;
		// A fixed seed makes traffic and prop placement repeat between runs.
		Random.seed = 1;
		Screen.height = 1280;
		Input.acceleration = Vector3.zero;
		// Car 0 is Car01, which is open by default, so the Game scene loads.
		Example.Start(0);
	}

	//倒数结束，开始比赛
	static void StartRace(int best = 0)
	{
		StartGame(0, best);
		// Per the countdown test, Gaming starts after more than 140 and at most 160 frames.
		do Example.Frame(""); while (GameDate.gameStatus != GameStatus.Gaming);
	}

	static void Frames(int count, string keys = "")
	{
		for (int i = 0; i < count; i++) Example.Frame(keys);
	}

	static bool Playing(string sound)
	{
		// Finds the object named after the clip and reads its AudioSource.
		return GameObject.Find(sound).GetComponent<AudioSource>().isPlaying;
	}

	//在玩家前方（或后方）放一个道具或敌人车辆，和 LoadScene 的做法一样
	static GameObject Put(string path, ObjectType type, float x, float dz)
	{
		GameObject prefab = (GameObject)Resources.Load(path, typeof(GameObject));
		// Cars go in at height 1 and other objects at 0. dz is measured from the player's current
		// z, negative for behind.
		Vector3 pos = new Vector3(x, type == ObjectType.Car ? 1 : 0, car.transform.position.z + dz);
		return type == ObjectType.Car ? ObjectPool.AddCar(prefab.GetComponent<Car>(), pos).gameObject : ObjectPool.AddObject(type, prefab, pos);
	}

	[Fact]
	public void StartUpLoadsSavedDataShowsBannerAndRunsTheSelectedCar()
	{
		StartGame(250, 4000);
		Assert.Equal(250, PlayerDate.playerGold);
		Assert.Equal(4000, PlayerDate.bestScore);
		// At the default 1280-pixel screen on WindowsEditor the banner is 50 high.
		Assert.Equal(50, ADManger.ADHight);
		Assert.Equal("Car01", car.name);
		Frames(200);
		Assert.Equal(GameStatus.Gaming, GameDate.gameStatus);
		Assert.True(car.transform.position.z > 0);
	}

	[Fact]
	public void RaceCountsDownForFiveSecondsThenShowsTheGameScreen()
	{
		StartGame();
		Assert.True(Playing("GameMusice"));
		Frames(140);
		Assert.Equal(GameStatus.Countdown, GameDate.gameStatus);
		Assert.Equal(0, car.transform.position.z);
		Frames(20);
		Assert.Equal(GameStatus.Gaming, GameDate.gameStatus);
		Assert.False(WaitUI.inter.gameObject.activeSelf);
		Assert.True(GameUI.inter.gameObject.activeSelf);
		Assert.False(GameOverUI.inter.gameObject.activeSelf);
	}

	[Fact]
	public void DrivingSpeedsUpAndSteersToTheEdgeByKeysOrTilt()
	{
		StartRace();
		Frames(30);
		Assert.InRange(car.getMoveSpeed, 9, 11);
		Assert.Equal(car.transform.position.z, GameDate.gameDistance, 2);		//距离按行驶路程计算
		Application.platform = RuntimePlatform.Android;
		Input.acceleration = new Vector3(-1, 0, 0);
		Frames(30);
		// A full left tilt on Android pushes the car to the left limit, -maxShiftDir.
		Assert.Equal(-GameSetting.maxShiftDir, car.transform.position.x);
		Application.platform = RuntimePlatform.WindowsEditor;
		Frames(60, "D");
		Assert.Equal(GameSetting.maxShiftDir, car.transform.position.x);
		Assert.True(Playing("Shift"));
		Frames(1);
		Assert.False(Playing("Shift"));
	}

	[Fact]
	public void EnemyCarAheadEndsTheGameAndKeepsTheBestScore()
	{
		StartRace();
		Frames(30);
		// Three units ahead in the player's lane, so the next frame is a collision.
		Put("Car/AICar/Enemy01", ObjectType.Car, 0, 3);
		Frames(1);
		int score = GameDate.gameScore;
		Assert.Equal(GameStatus.GameOver, GameDate.gameStatus);
		Assert.Equal(score, PlayerPrefs.GetInt("BestScore"));
		Assert.True(GameOverUI.inter.gameObject.activeSelf);
		Assert.False(Playing("GameMusice"));
		Assert.True(Playing("CarHit"));
		Assert.True(GameCamera.mainCamera.animation.isPlaying);
		Assert.Equal(0, car.N2O);

		// This run starts with a best score 1000 above the last run's score, and that saved best
		// must stay.
		StartRace(score + 1000);
		Put("Car/AICar/Enemy01", ObjectType.Car, 0, 3);
		Frames(1);
		Assert.Equal(GameStatus.GameOver, GameDate.gameStatus);
		Assert.Equal(score + 1000, PlayerPrefs.GetInt("BestScore"));
	}

	[Fact]
	public void PickUpsAddGoldAndScoreOrFillN2OAndGoBackToThePool()
	{
		StartRace();
		GameObject gold = Put("Props/Gold", ObjectType.Props, 0, 10);
		float angle = gold.transform.localEulerAngles.y;
		Frames(1);
		// RotateObject turns 90 degrees a second about y, so one 1/30-second frame adds 3 degrees.
		Assert.Equal(angle + 3, gold.transform.localEulerAngles.y, 3);
		Frames(60);
		Assert.False(gold.activeSelf);
		Assert.Equal(1, PlayerDate.playerGold);
		// The gold adds 1 to the player's gold and 100 to the score on top of the distance.
		Assert.Equal(100, GameDate.gameScore - (int)GameDate.gameDistance);
		Assert.Equal("ObjectPool", gold.transform.parent.name);

		Put("Props/N2O", ObjectType.Props, 0, 2);
		Frames(1);
		Assert.Equal(car.getMaxN2O, car.N2O);
	}

	[Fact]
	public void NitroNeedsAFullTankDoublesSpeedAndDrains()
	{
		StartRace();
		car.N2O = 50;
		// With half a tank, N is ignored and the speed multiple stays 1.
		Frames(2, "N");
		Assert.False(car.isUseN2O);
		Assert.Equal(1, GameDate.speedMultiple);

		car.N2O = car.getMaxN2O;
		Frames(2, "N");
		Assert.Equal(2, GameDate.speedMultiple);
		Assert.NotNull(GameObject.Find("Accel(Clone)"));
		Frames(58);
		// Two seconds of boost drain the tank to about 60.
		Assert.InRange(car.N2O, 59, 61);
		Frames(60);
		Assert.InRange(car.getMoveSpeed, 35, 60);
		Frames(60);
		Assert.Equal(1, GameDate.speedMultiple);
		Assert.False(car.isUseN2O);
		Assert.Null(GameObject.Find("Accel(Clone)"));
	}

	[Fact]
	public void BrakesStopTheCarAndEmptyN2O()
	{
		StartRace();
		Frames(60);
		car.N2O = 50;
		Frames(90, "B");
		// Three seconds of braking bring the car to about zero speed and empty the tank.
		Assert.InRange(car.getMoveSpeed, -0.5f, 0.5f);
		Assert.Equal(0, car.N2O);
	}

	[Fact]
	public void RoadStaysFourPiecesWithTrafficAheadAndPropsOnEachNewPiece()
	{
		StartGame();
		Frames(1);
		Car[] enemies = Object.FindObjectsOfType<Car>().Where(c => c.carType == CarType.GeneralAI).OrderBy(c => c.transform.position.z).ToArray();
		// The first enemy is 20 to 81 units ahead of the start, and the rest are 20 to 80 apart in
		// lanes -4, 0 and 4.
		Assert.InRange(enemies[0].transform.position.z, 20, 81);
		for (int i = 1; i < enemies.Length; i++)
		{
			Assert.InRange(enemies[i].transform.position.z - enemies[i - 1].transform.position.z, 20, 80);
			Assert.Contains(enemies[i].transform.position.x, new float[] { -4, 0, 4 });
		}

		Road start = Object.FindObjectsOfType<Road>().Single(r => r.transform.position.z == 0);
		var seen = new System.Collections.Generic.HashSet<Road>();
		for (int step = 0; step < 16; step++)
		{
			Road[] roads = Object.FindObjectsOfType<Road>().OrderBy(r => r.transform.position.z).ToArray();
			Assert.Equal(4, roads.Length);
			for (int i = 1; i < 4; i++)
				Assert.Equal(roads[i - 1].endPoint.position.z, roads[i].transform.position.z);
			seen.UnionWith(roads);
			// Moving the car onto the third piece makes the next frame add one piece at the end
			// and retire the first.
			car.transform.position = new Vector3(0, 0, roads[2].transform.position.z);
			Frames(1);
			float end = roads[3].endPoint.position.z;
			// The piece just added runs from end to end + 250 and carries exactly 51 props.
			Assert.Equal(51, Object.FindObjectsOfType<Props>().Count(p => p.transform.position.z >= end && p.transform.position.z < end + 250));
		}
		Assert.True(seen.Count <= 16);		//1 段起始路面，3 段先生成的，12 段对象池中的
		Assert.False(start.gameObject.activeSelf);
		Assert.Equal("ObjectPool", start.transform.parent.name);

		Frames(90);
		Assert.All(Object.FindObjectsOfType<Car>(), c => Assert.True(c.transform.position.z >= car.transform.position.z - 20));
	}

	[Fact]
	public void AICarsDriveStopWhenTouchedAndSteerAroundAfterGameOver()
	{
		StartRace();
		GameObject ahead = Put("Car/AICar/Enemy02", ObjectType.Car, 0, 60);
		Frames(30);
		// In one second the gap grows from 60 to at most 75, so the AI car drives too.
		Assert.InRange(ahead.transform.position.z - car.transform.position.z, 60, 75);
		ahead.transform.position = car.transform.position + new Vector3(0, 1, 3);
		Frames(1);
		float z = ahead.transform.position.z;
		GameObject behind = Put("Car/AICar/Enemy03", ObjectType.Car, 0, -10);
		Frames(30);
		Assert.Equal(z, ahead.transform.position.z);
		Assert.True(behind.transform.position.z > car.transform.position.z - 6);
		// The car from behind has closed to within 6 units of the player and moved to x 2.5 to 4,
		// out of its lane.
		Assert.InRange(behind.transform.position.x, 2.5f, 4);
	}

	[Fact]
	public void StoreTakesThePriceAndTheCarReadsItselfAsBought()
	{
		StartGame(500);
		Car car02 = GameManger.getCarContainer.GetPlayerCar(1);
		car02.ToBuy();
		Assert.Equal(500 - car02.price, PlayerDate.playerGold);
		car02.purchased = false;		//下次启动时还未读取
		// Restarting with car 1 loads Car02 as bought from the stored prefs, and its price is not
		// taken again.
		Example.Start(1);
		Assert.Equal(500 - car02.price, PlayerDate.playerGold);
		Assert.Equal("Car02", car.name);
		Assert.True(car.purchased);
	}

	[Fact]
	public void CatalogueGivesCarsByTypeAndNumber()
	{
		StartGame();
		CarContainer container = GameManger.getCarContainer;
		// Two player cars are registered, so number 2 is past the end and gives null.
		Assert.Equal(2, container.PlayerCarCount);
		Assert.Null(container.GetPlayerCar(2));
		Assert.Equal(CarType.GeneralAI, container.GetRandomEnemyCar().carType);
	}

	[Fact]
	public void TextsAreEnglish()
	{
		Assert.Equal("Game Over", GameLanguage.GetText(Languages.gameOver));
	}

	[Fact]
	public void AdHeightFollowsTheBannerAndTheScreen()
	{
		StartGame();
		ADManger.Hide();
		Assert.Equal(0, ADManger.ADHight);
		ADManger.Show();
		Screen.height = 640;
		// At 640 pixels the height is 100, twice the 50 at 1280.
		Assert.Equal(100, ADManger.ADHight);
		Application.platform = RuntimePlatform.IPhonePlayer;
		Assert.Equal(200, ADManger.ADHight);
		Screen.height = 1024;
		Assert.Equal(62, ADManger.ADHight);

		//插页广告打开后加载下一个
		int loads = 0;
		GoogleMobileAd.controller.addEventListener("on_interstitial_ad_loaded", () => loads++);
		ADManger.ShowInterstitial();
		Assert.True(loads > 0);
	}

	[Fact]
	public void PauseStopsTimeAndTheCar()
	{
		StartRace();
		Frames(30);
		Frames(1, "P");
		// Pausing sets timeScale to 0, so the car keeps its z for the next 30 frames.
		Assert.Equal(0, Time.timeScale);
		float z = car.transform.position.z;
		Frames(30);
		Assert.Equal(z, car.transform.position.z);
		Frames(1, "P");
		Frames(10);
		Assert.Equal(1, Time.timeScale);
		Assert.True(car.transform.position.z > z);
		Assert.All(Enumerable.Range(0, 200), i => Assert.True(GameDate.InProbability(1)));
	}

	[Fact]
	public void CameraFollowsTheCarAndWidensWhileBoosting()
	{
		StartRace();
		Frames(90);
		// After three seconds the camera trails the car by 10 to 15 units at a 60-degree field of
		// view.
		Assert.InRange(car.transform.position.z - GameCamera.mainCamera.transform.position.z, 10, 15);
		Assert.Equal(60, GameCamera.mainCamera.fieldOfView, 1);
		car.N2O = car.getMaxN2O;
		Frames(30, "N");
		Assert.InRange(GameCamera.mainCamera.fieldOfView, 75, 78);
	}
}
