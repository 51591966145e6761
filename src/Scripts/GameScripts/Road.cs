/*
 * GetRandomConnectRoad picks evenly among connectRoads, because the integer Random.Range excludes
 * Count; an empty list makes the indexing throw.
 */
using UnityEngine;
using System.Collections.Generic;

//路面
public class Road : MonoBehaviour {

	public Transform endPoint;		//结束点，下一段路面在这里连接

	public List<Road> connectRoads = new List<Road>();	//可以接在后面的路面

	//随机取一段可以连接的路面
	public Road GetRandomConnectRoad()
	{
		return connectRoads[Random.Range(0,connectRoads.Count)];
	}
}
