/*
 * Holds static per-run state shared by the game scripts; Init resets it at the start of each run.
 */
using UnityEngine;


public class GameDate
{
	public static int countdown = 4;		//倒数时间

	public static float speedMultiple = 1;  //速度倍数

	public static float loadCarPro = 0.5f;	//生成车辆概率

	public static float loadGoldPro = 0.4f;	//生成金币概率

	private static bool _gamePuash;
	public static bool gamePuash{
		get{return _gamePuash;}
		// Pausing sets Time.timeScale to 0, which freezes all motion based on deltaTime.
		set{
			if(value==false)
			{
				Time.timeScale = 1;
			}
			else
			{
				Time.timeScale = 0;
			}
			_gamePuash = value;
		}
	}

	public static GameStatus gameStatus;
	
	private static int _gameStartGold;

	public static int gameStartGold{
		get{return _gameStartGold;}
	}

	public static float gameDistance;

	public static int gameScore{
		get{
			// Whole distance plus 100 per coin gained: 1234.7 units and 3 coins give 1534.
			return (int)gameDistance + (PlayerDate.playerGold - gameStartGold)*100;
		}
	}


	public static void Init()
	{
		gameStatus = GameStatus.WaitStart;

		countdown = 4;		//倒数时间

		gameDistance = 0;

		speedMultiple = 1;  //速度倍数

		_gameStartGold = PlayerDate.playerGold;

		gamePuash = false;
	}
	public static bool InProbability(float pro)
	{
		// With pro 0.5, draws 0..1000 out of 0..1999 succeed, about 50%; even pro 0 succeeds on a
		// draw of 0.
		int probility = Random.Range(0,2000);
		if(probility/2000f <= pro)
		{
			return true;
		}
		return false;
	}
}
