/*
 * Awake stores inter; Hide needs that to have run before it deactivates the object.
 */
using UnityEngine;

//等待开始界面
public class WaitUI : MonoBehaviour {

	public static WaitUI inter;

	private void Awake () {
		inter = this;
	}

	public static void Hide(){
		inter.gameObject.SetActive(false);
	}
}
