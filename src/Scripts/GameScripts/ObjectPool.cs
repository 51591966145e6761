/*
 * Recycles scene objects by type. HideObject deactivates an object, parents it under a persistent
 * root and lists it under its ObjectType name; AddObject hands back a listed object with the same
 * name or instantiates a new one. Init builds the root once and preloads roads, enemy cars and
 * gold coins. AddRoad and AddCar wrap AddObject to place road pieces end to end and to reset car
 * physics, and HidRoad and HidCar wrap HideObject.
 */
using UnityEngine;
using System.Collections.Generic;

//对象池：隐藏的物体放入池中，需要时按名称取出重用，避免频繁 Instantiate 导致游戏变卡
public class ObjectPool {
	private static GameObject objectPool;

	//物体池
	private static Dictionary<string,List<GameObject>> poolObjects = new Dictionary<string, List<GameObject>>();


	//初始化物体池
	public static void Init(){
		if(objectPool == null)
		{
			GameObject go = new GameObject();
			go.name = "ObjectPool";
			// Keeps the root and its pooled children across scene loads; the null check makes
			// later Init calls do nothing.
			GameObject.DontDestroyOnLoad(go);
			objectPool = go;

			GameObject road1 = (GameObject)Resources.Load("Road/Road_City",typeof(GameObject));
			InitAddObject(ObjectType.Road,road1,3);

			GameObject road3 = (GameObject)Resources.Load("Road/Road_City-Tunnel",typeof(GameObject));
			InitAddObject(ObjectType.Road,road3,3);

			GameObject road2 = (GameObject)Resources.Load("Road/Road_Terrain",typeof(GameObject));
			InitAddObject(ObjectType.Road,road2,3);

			GameObject road4 = (GameObject)Resources.Load("Road/Road_Terrain-Tunnel",typeof(GameObject));
			InitAddObject(ObjectType.Road,road4,3);

			GameObject enemy1 = (GameObject)Resources.Load("Car/AICar/Enemy01",typeof(GameObject));
			InitAddObject(ObjectType.Car,enemy1,3);

			GameObject enemy2 = (GameObject)Resources.Load("Car/AICar/Enemy02",typeof(GameObject));
			InitAddObject(ObjectType.Car,enemy2,3);

			GameObject enemy3 = (GameObject)Resources.Load("Car/AICar/Enemy03",typeof(GameObject));
			InitAddObject(ObjectType.Car,enemy3,3);

			GameObject enemy4 = (GameObject)Resources.Load("Car/AICar/Enemy04",typeof(GameObject));
			InitAddObject(ObjectType.Car,enemy4,3);

			GameObject enemy5 = (GameObject)Resources.Load("Car/AICar/Enemy05",typeof(GameObject));
			InitAddObject(ObjectType.Car,enemy5,3);

			GameObject prop1 = (GameObject)Resources.Load("Props/Gold",typeof(GameObject));
			InitAddObject(ObjectType.Props,prop1,40);
		}
	}

	//初始添加某种物体类型
	public static void InitAddObject(ObjectType type,GameObject go,int number){
		List<GameObject> gameObjects = new List<GameObject>();
		// All copies are created before any is hidden, because hiding inside the loop would let
		// AddObject reuse the same copy each time.
		for(int i = 0;i < number;i ++){
			GameObject obj = AddObject(type,go);
			gameObjects.Add(obj);
		}
		for(int j = 0;j < gameObjects.Count;j ++){
			HideObject(type,gameObjects[j]);
		}
	}

	public static GameObject AddObject(ObjectType type,GameObject obj){
		return AddObject(type,obj,Vector3.zero);
	}

	public static GameObject AddObject(ObjectType type,GameObject obj,Vector3 pos){
		return AddObject(type,obj,pos,null);
	}

	//新增一个物体，如果物体池子里有，则取来使用
	public static GameObject AddObject(ObjectType type,GameObject obj,Vector3 pos,Transform parent){
		string typeName = type.ToString();//物体类型

		if(!poolObjects.ContainsKey(typeName))
		{
			poolObjects.Add(typeName,new List<GameObject>());
		}

		List<GameObject> gameObjects = poolObjects[typeName];

		//已有物体直接取出来
		if(gameObjects.Count > 0)
		{
			for(int i=0;i < gameObjects.Count;i ++)
			{
				//名称相同就可用
				if(gameObjects[i].name == obj.name)
				{
					GameObject pObj = gameObjects[i];
					pObj.SetActive(true);
					pObj.transform.position = pos;
					pObj.transform.parent = parent;
					gameObjects.Remove(pObj);

					return pObj;
				}
			}
		}

		//创建一个新的物体
		GameObject go = (GameObject)GameObject.Instantiate(obj);
		// Instantiate appends (Clone) to the name; resetting it lets the copy match its prefab
		// once it is pooled.
		go.name = obj.name;
		go.transform.position = pos;
		// A null parent places the object at the scene root.
		go.transform.parent = parent;

		return go;
	}

	//隐藏物体，这时候物体被增加到物体池子当中
	public static void HideObject(ObjectType type,GameObject obj){

		string typeName = type.ToString();

		if(!poolObjects.ContainsKey(typeName))
		{
			poolObjects.Add(typeName,new List<GameObject>());
		}
		List<GameObject> gameObjects = poolObjects[typeName];
		gameObjects.Add(obj);
		obj.SetActive(false);
		// Init assigns the root before it preloads, so its own HideObject calls do not enter Init
		// again.
		if(objectPool == null)
		{
			Init();
		}
		obj.transform.parent = objectPool.transform;
	}

	//Road类添加和隐藏

	//物体池中增加新Road
	public static Road AddRoad(Road obj)
	{
		return AddRoad(obj,null);
	}

	//物体池中增加新的路面,并指定位置
	public static Road AddRoad(Road obj,Road parent)
	{
		// Without a parent piece, the road starts at the origin.
		Vector3 pos = parent != null ? parent.endPoint.position : Vector3.zero;

		GameObject gameObj = AddObject(ObjectType.Road,obj.gameObject,pos);

		return gameObj.GetComponent<Road>();
	}

	//物体池中隐藏路面
	public static void HidRoad(Road obj)
	{
		HideObject(ObjectType.Road,obj.gameObject);
	}

	//Car类添加和隐藏

	//物体池中增加新Car
	public static Car AddCar(Car car,Vector3 pos)
	{
		GameObject gameObj = AddObject(ObjectType.Car,car.gameObject,pos);
		
		Car car1 = gameObj.GetComponent<Car>();
		
		// Resets the rotation, turns off gravity, zeroes the velocity and makes the collider a
		// trigger, so contacts reach Car.OnTriggerEnter instead of pushing bodies; Init then
		// resets per-spawn state.
		gameObj.transform.localEulerAngles = Vector3.zero;
		
		if(gameObj.rigidbody != null)
		{
			gameObj.rigidbody.useGravity = false;
			gameObj.rigidbody.velocity = Vector3.zero;
			if(gameObj.collider != null)
			{
				gameObj.collider.isTrigger = true;
			}
		}
		
		car1.Init();
		
		return car1;
	}

	//物体池中隐藏Car
	public static void HidCar(Car car)
	{
		HideObject(ObjectType.Car,car.gameObject);
	}
}
