/*
 * Widens the field of view with speed: a multiplier of 2 eases the view toward 78 degrees.
 */
using UnityEngine;

public class GameCamera : MonoBehaviour {

	public static Camera mainCamera;

	private void Awake () {
		mainCamera = GetComponent<Camera>();
	}
	
	private void Start () {
	
	}
	
	private void Update () {
		float times = 1 + (GameDate.speedMultiple - 1) * 0.3f;

		mainCamera.fieldOfView += (60f * times - mainCamera.fieldOfView) * Time.deltaTime * 8;
	}
}
