/*
 * Initiate adds gold to PlayerDate, adds n2o to the current car's N2O, then returns the item to
 * the pool.
 */
using UnityEngine;

//道具：金币和氮气
public class Props : MonoBehaviour {

	public int gold;		//金币数量

	public float n2o;		//氮气值

	//拾取道具，然后放回对象池
	public void Initiate()
	{
		PlayerDate.playerGold += gold;
		GameManger.getCurCar.N2O += n2o;
		ObjectPool.HideObject(ObjectType.Props,gameObject);
	}
}
