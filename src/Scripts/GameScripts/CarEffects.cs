/*
 * Shows an acceleration effect on the car while the speed multiplier is above 1. When no effect is
 * assigned, it loads and parents the Effects/Accel prefab.
 */
using UnityEngine;

public class CarEffects : MonoBehaviour {

	public GameObject accelObj;

	private void Start () {
		if(accelObj == null)
		{
			GameObject go = (GameObject)Resources.Load("Effects/Accel",typeof(GameObject));
			accelObj = (GameObject)GameObject.Instantiate(go);
			accelObj.transform.parent = transform;
			accelObj.transform.localPosition = Vector3.zero;
		}
	}
	
	// Update is called once per frame
	void Update () {
		if(GameDate.speedMultiple > 1)
		{
			accelObj.SetActive(true);
		}
		else
		{
			accelObj.SetActive(false);
		}
	}
}
