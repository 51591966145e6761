/*
 * Spins the object by rotateDir degrees per second, independent of frame rate.
 */
using UnityEngine;

//物体旋转，漂浮效果
public class RotateObject : MonoBehaviour {
	
	public Vector3 rotateDir;

	private Transform myTransform;

	private void Start () {
		myTransform = transform;
	}
	
	private void Update () {
		myTransform.Rotate(rotateDir * Time.deltaTime);
	}
}
