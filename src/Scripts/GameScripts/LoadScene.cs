/*
 * Streams the track ahead of the player. It keeps four chained road pieces, recycling the oldest
 * and adding props whenever the last piece comes within 300 units. It also keeps a queue of AI
 * cars, recycling any the player has passed by 20 units and spawning more while the furthest car
 * is less than 120 units ahead. All spawns and recycles go through ObjectPool.
 */
using UnityEngine;
using System.Collections.Generic;

//游戏路面生成
public class LoadScene : MonoBehaviour {

	public Road startRoad;

	private Vector3 endPos;

	private List<Road> inSceneRoad = new List<Road>();

	private List<Car> inSceneCar = new List<Car>();

	private void Awake () {
		GameObject go = (GameObject)GameObject.Instantiate(startRoad.gameObject);
		Road road = go.GetComponent<Road>();
		inSceneRoad.Add(road);

		AddRoad();

		AddCar();
	}

	private void Start () {
		ObjectPool.Init();
	}
	
	// Update is called once per frame
	void Update () {
		//增加路面
		if(Vector3.Distance(inSceneRoad[inSceneRoad.Count-1].transform.position,
		                    GameManger.getCurCar.transform.position) < 300)
		{
			ObjectPool.HidRoad(inSceneRoad[0]);

			inSceneRoad.Remove(inSceneRoad[0]);

			// endPos comes from the current last piece, where the next piece will start, so the
			// props land on that new piece.
			endPos = inSceneRoad[inSceneRoad.Count-1].endPoint.position;

			AddRoad();

			AddProps();
		}

		//回收和增加车辆
		if(inSceneCar.Count > 0)
		{
			if(GameManger.getCurCar.transform.position.z - inSceneCar[0].transform.position.z > 20)
			{
				ObjectPool.HidCar(inSceneCar[0]);
				inSceneCar.Remove(inSceneCar[0]);
			}

			if(GameManger.getCurCar.transform.position.z - inSceneCar[inSceneCar.Count-1].transform.position.z > -120)
			{
				AddCar();
			}

		}

	}

	//增加路面
	private void AddRoad()
	{
		while(inSceneRoad.Count < 4)
		{
			inSceneRoad.Add(ObjectPool.AddRoad(inSceneRoad[inSceneRoad.Count-1].GetRandomConnectRoad(),
			                                   inSceneRoad[inSceneRoad.Count-1]));
		}
	}

	//增加车辆
	private void AddCar()
	{
		int roadNumner = Random.Range(0,3);

		// Integer overload: gaps of 20 to 79 units, with each car placed after the previous one.
		float distance = Random.Range(20,80);

		float xPos = roadNumner * 4 -4;

		float zPos = distance + GameManger.getCurCar.transform.position.z;

		if(inSceneCar.Count >0)
		{
			zPos = distance + inSceneCar[inSceneCar.Count-1].transform.position.z;
		}

		Car newCar = ObjectPool.AddCar(GameManger.getCarContainer.GetRandomEnemyCar(),new Vector3(xPos,1,zPos));

		newCar.SetTrackNumber(roadNumner);

		inSceneCar.Add(newCar);
	}

	//增加一些道具
	private void AddProps()
	{
		// Lane centres for lanes 0..2, matching lane*4-4.
		int[] xPos = new int[] {-4,0,4}; //道具x轴坐标

		GameObject n2oProps = (GameObject)Resources.Load("Props/N2O",typeof(GameObject));

		//增加氮气
		ObjectPool.AddObject(ObjectType.Props,n2oProps,
		                     new Vector3(xPos[Random.Range(0,3)],0,20 + endPos.z));

		//增加金币
		for(int i=0;i<5;i ++)
		{
			int t = Random.Range(0,3);
			
			GameObject goldProps = (GameObject)Resources.Load("Props/Gold",typeof(GameObject));
			
			// Each of the 5 rows puts 10 coins 2 units apart in one random lane, and the rows
			// start 50 units apart past endPos.
			for(int j =0; j <10;j ++)
			{
				Vector3 vtr = new Vector3(t*4-4,0,i*50+j*2+endPos.z);
				
				ObjectPool.AddObject(ObjectType.Props,goldProps,vtr);
			}
		}
	}
}
