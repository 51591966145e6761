/*
 * Awake stores inter and hides the object; Show needs that to have run before it reactivates the
 * object.
 */
using UnityEngine;

//游戏中界面，开始时隐藏
public class GameUI : MonoBehaviour {

	public static GameUI inter;

	private void Awake () {
		inter = this;
		gameObject.SetActive(false);
	}

	public static void Show(){
		inter.gameObject.SetActive(true);
	}
}
