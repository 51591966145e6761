/*
 * Loads saved player data, initializes both managers, then loads the Start scene.
 */
using UnityEngine;

public class InitGame : MonoBehaviour {
	void Awake () {
		PlayerDate.Load();

		ADManger.inter.Init();

		UMengManger.inter.Init();

		Application.LoadLevel("Start");
	}
	
}
