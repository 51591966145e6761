/*
 * Holds the gold and best score as statics and reads and writes them in PlayerPrefs under fixed
 * keys; a key that is missing loads as 0.
 */
using UnityEngine;

//玩家数据
public class PlayerDate
{
	public static int playerGold;		//金币

	public static int bestScore;		//最高得分

	//读取保存的数据
	public static void Load()
	{
		playerGold = PlayerPrefs.GetInt("PlayerGold");
		bestScore = PlayerPrefs.GetInt("BestScore");
	}

	//保存数据
	public static void Save()
	{
		PlayerPrefs.SetInt("PlayerGold",playerGold);
		PlayerPrefs.SetInt("BestScore",bestScore);
		PlayerPrefs.Save();
	}
}
