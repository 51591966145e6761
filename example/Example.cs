// 示例：代替 Unity 的部分——空白占位预制体、Init/Start/Game 三个场景、每帧循环和玩家按键，把屏幕上的内容打印出来
using System.Collections.Generic;
using UnityEngine;

public static class Example
{
	/// <summary>
	/// Filled once by AddAssets, in the order Enemy01 to Enemy05, then Car01, then Car02. Every
	/// CarContainer gets all of them, so player car number 0 is Car01.
	/// </summary>
	public static List<Car> cars = new List<Car>();	//玩家车辆和敌人车辆的预制体
	static int carNumber;
	/// <summary>
	/// These record whether B and P were held on the previous frame. A held key then gives one
	/// release call or one toggle, not one per frame.
	/// </summary>
	static bool braking, pausing;
	static int frames;

	//注册预制体和场景，从 Init 场景开始
	public static void Start(int number)
	{
		carNumber = number;
		frames = 0;
		Application.platform = RuntimePlatform.WindowsEditor;
		// Tests call Start again and again. Registering only while the list is empty keeps cars
		// from gaining a second set of prefabs.
		if (cars.Count == 0) AddAssets();
		Application.LoadLevel("Init");
	}

	static void AddAssets()
	{
		List<Road> roads = new List<Road>();
		foreach (string name in new[] { "Road_City", "Road_City-Tunnel", "Road_Terrain", "Road_Terrain-Tunnel" })
		{
			GameObject road = new GameObject(name);
			GameObject end = new GameObject("EndPoint");
			end.transform.parent = road.transform;
			// The end point sits 250 units ahead, which sets the length of every road piece.
			end.transform.localPosition = new Vector3(0, 0, 250);
			Road r = road.AddComponent<Road>();
			r.endPoint = end.transform;
			// All four roads share this one list, so once the loop ends each road lists every
			// road, itself included.
			r.connectRoads = roads;		//任何路面都可以接在后面
			roads.Add(r);
			Resources.Add("Road/" + name, road);
		}
		for (int i = 1; i <= 5; i++) AddCar("Car/AICar/Enemy0" + i, CarType.GeneralAI, "Enemy");
		AddCar("Car/Car01", CarType.Player, "Player").defulOpen = true;
		AddCar("Car/Car02", CarType.Player, "Player").price = 300;
		AddProps("Gold", 1, 0);
		AddProps("N2O", 0, 100);
		Resources.Add("Effects/Accel", new GameObject("Accel"));
		foreach (string name in new[] { "GameMusice", "CarHit", "Shift", "Brakes", "UseN2O" })
			Resources.Add("Audio/" + name, new AudioClip { name = name, length = 1 });

		Application.levels["Init"] = () => new GameObject("InitGame").AddComponent<InitGame>();
		Application.levels["Start"] = StartLevel;
		Application.levels["Game"] = GameLevel;
	}

	static Car AddCar(string path, CarType type, string tag)
	{
		// The name is the last path segment: "Car/AICar/Enemy01" gives "Enemy01".
		GameObject go = new GameObject(path.Substring(path.LastIndexOf('/') + 1));
		go.tag = tag;
		go.AddComponent<Rigidbody>();
		go.AddComponent<BoxCollider>().size = new Vector3(2.5f, 2, 4.5f);
		Car car = go.AddComponent<Car>();
		car.carType = type;
		if (type == CarType.Player) go.AddComponent<CarEffects>();
		Resources.Add(path, go);
		cars.Add(car);
		return car;
	}

	static void AddProps(string name, int gold, float n2o)
	{
		GameObject go = new GameObject(name);
		go.tag = "Props";
		BoxCollider box = go.AddComponent<BoxCollider>();
		box.isTrigger = true;
		Props props = go.AddComponent<Props>();
		props.gold = gold;
		props.n2o = n2o;
		go.AddComponent<RotateObject>().rotateDir = new Vector3(0, 90, 0);
		Resources.Add("Props/" + name, go);
	}

	static CarContainer AddCarContainer(GameObject go)
	{
		CarContainer container = go.AddComponent<CarContainer>();
		foreach (Car car in cars) container.AddCar(car);
		return container;
	}

	//开始场景的菜单不在脚本中：选中命令行给出编号的车辆，未解锁的车辆不能开
	static void StartLevel()
	{
		// A number past the player cars gives null, and the game stays in the Start scene.
		Car car = AddCarContainer(new GameObject("CarContainer")).GetPlayerCar(carNumber);
		if (car == null) return;
		car.Init();
		// A locked car logs the lock text, and the Game scene is not loaded.
		if (!car.defulOpen && !car.purchased)
		{
			Debug.Log(GameLanguage.GetText(Languages.game_CarLock));
			return;
		}
		GameManger.selectCar = car;
		Application.LoadLevel("Game");
	}

	//游戏场景：车后的相机，游戏管理物体（先填好再唤醒），三个界面
	static void GameLevel()
	{
		GameObject camera = new GameObject("Main Camera");
		camera.transform.position = new Vector3(0, 5, -10);
		camera.AddComponent<Camera>();
		camera.AddComponent<Animation>();
		camera.AddComponent<GameCamera>();
		camera.AddComponent<CameraFllow>();

		GameObject game = new GameObject("GameManger");
		game.SetActive(false);
		GameManger manger = game.AddComponent<GameManger>();
		manger.carContainer = AddCarContainer(game);
		// The start road is the Road_City prefab itself, as registered by AddAssets.
		game.AddComponent<LoadScene>().startRoad = ((GameObject)Resources.Load("Road/Road_City", typeof(GameObject))).GetComponent<Road>();
		game.SetActive(true);

		new GameObject("WaitUI").AddComponent<WaitUI>();
		new GameObject("GameUI").AddComponent<GameUI>();
		new GameObject("GameOverUI").AddComponent<GameOverUI>();
	}

	//一帧（1/30 秒），keys 是按住的键：A/D 转向，B 刹车，N 氮气，P 暂停
	public static void Frame(string keys)
	{
		// Upper-casing lets "b" or "n" count the same as "B" or "N".
		keys = keys.ToUpper();
		Input.keys.Clear();
		if (keys.Contains('A')) Input.keys.Add(KeyCode.A);
		if (keys.Contains('D')) Input.keys.Add(KeyCode.D);
		Car car = GameManger.getCurCar;
		bool b = keys.Contains('B');
		// Brakes(true) is sent on every held frame, and Brakes(false) only on the first frame
		// after release.
		if (b) car.Brakes(true);
		else if (braking) car.Brakes(false);
		braking = b;
		if (keys.Contains('N')) car.UseN2O(true);
		bool p = keys.Contains('P');
		// This toggles only on the frame P goes down: the lines "P", "P", "" pause once.
		if (p && !pausing) GameDate.gamePuash = !GameDate.gamePuash;
		pausing = p;
		// A fixed 1/30-second step, so 30 frames make one second in Status and in Main's printing.
		Scene.Frame(1f / 30);
		frames++;
	}

	public static string Status()
	{
		Car car = GameManger.getCurCar;
		return string.Format("{0,5:F1}s {1,-9} z {2,7:F1} x {3,5:F1} speed {4,4:F1} N2O {5,5:F1} gold {6} distance {7:F1} score {8}",
			frames / 30f, GameDate.gameStatus, car.transform.position.z, car.transform.position.x, car.getMoveSpeed,
			car.N2O, PlayerDate.playerGold, GameDate.gameDistance, GameDate.gameScore);
	}

	static void Main(string[] args)
	{
		// The optional first argument is the player car number; 0 is Car01, which is open by
		// default.
		Start(args.Length > 0 ? int.Parse(args[0]) : 0);
		// Frame and Status read the current car, so input is read only once a game manager exists.
		if (GameManger.inter == null) return;
		string line;
		while ((line = System.Console.ReadLine()) != null)
		{
			Frame(line);
			if (frames % 30 == 0) System.Console.WriteLine(Status());
		}
		System.Console.WriteLine("Best score " + PlayerDate.bestScore + ", gold " + PlayerDate.playerGold);
	}
}
