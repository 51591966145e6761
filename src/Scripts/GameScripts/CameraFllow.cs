/*
 * Follows the player's car at the offset it had at start, easing x toward it at rate 4 and z at
 * rate 8 per second, while the camera's height stays fixed.
 */
using UnityEngine;

//相机拍摄位置移动
public class CameraFllow : MonoBehaviour {

	public Transform target;

	private Vector3 startDir;

	private Vector3 toPosX;

	private Vector3 toPosZ;

	private Transform myTransform;

	private void Start () {
		target = GameManger.getCurCar.transform;
		// The offset is captured once, from the car spawned in GameManger.Awake, which runs before
		// any Start.
		startDir = transform.position -target.position;
		toPosX = toPosZ = transform.position;
		myTransform = transform;
	}
	
	private void Update () {
		Vector3 tmpToPos = target.position + startDir;
		toPosX += (tmpToPos - toPosX) * Time.deltaTime * 4;
		toPosZ += (tmpToPos - toPosZ) * Time.deltaTime * 8;
		myTransform.position = new Vector3(toPosX.x,myTransform.position.y,toPosZ.z);
	}
}
