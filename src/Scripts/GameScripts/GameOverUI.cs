/*
 * Awake stores the static inter and hides the object; Show reactivates it and logs the game-over
 * text, GameDate.gameScore and PlayerDate.bestScore. Show needs Awake to have run first, because
 * it uses inter.
 */
using UnityEngine;

//游戏结束界面，开始时隐藏，显示得分和最高得分
public class GameOverUI : MonoBehaviour {

	public static GameOverUI inter;

	private void Awake () {
		inter = this;
		gameObject.SetActive(false);
	}

	public static void Show(){
		inter.gameObject.SetActive(true);
		Debug.Log(GameLanguage.GetText(Languages.gameOver));
		Debug.Log(GameLanguage.GetText(Languages.Score) + ": " + GameDate.gameScore);
		Debug.Log(GameLanguage.GetText(Languages.BestScore) + ": " + PlayerDate.bestScore);
	}
}
