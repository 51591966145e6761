/*
 * Stops the AudioSource on its own GameObject; AudionManger adds one of these per sound name.
 */
using UnityEngine;

//一个声音
public class AudionObject : MonoBehaviour {

	public void Stop () {
		audio.Stop();
	}
}
