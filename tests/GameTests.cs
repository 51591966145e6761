// 游戏的测试：经由示例的预制体和场景启动游戏，用替身的帧调用推进
using UnityEngine;
using Xunit;

//游戏保存静态状态，测试逐个运行
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
	//清空保存的数据，从 Init 场景重新开始
	static void StartGame(int gold = 0, int best = 0)
	{
		PlayerPrefs.DeleteAll();
		PlayerPrefs.SetInt("PlayerGold", gold);
		PlayerPrefs.SetInt("BestScore", best);
		Time.time = 0;
		Random.seed = 1;
		Example.Start(0);
	}

	static void Frames(int count, string keys = "")
	{
		for (int i = 0; i < count; i++) Example.Frame(keys);
	}

	[Fact]
	public void StartUpLoadsSavedDataShowsBannerAndRunsTheSelectedCar()
	{
		StartGame(250, 4000);
		Assert.Equal(250, PlayerDate.playerGold);
		Assert.Equal(4000, PlayerDate.bestScore);
		Assert.Equal(50, ADManger.ADHight);
		Assert.Equal("Car01", GameManger.getCurCar.name);
		Frames(200);
		Assert.Equal(GameStatus.Gaming, GameDate.gameStatus);
		Assert.True(GameManger.getCurCar.transform.position.z > 0);
	}
}
