//车辆控制类型
public enum CarType {
	Player,
	GeneralAI
}

//游戏状态
public enum GameStatus {
	WaitStart,
	Countdown,
	Gaming,
	GameOver
}

//对象池中的物体类型
public enum ObjectType {
	/// <summary>
	/// Props is the pool category that Props.Initiate returns a picked-up item to.
	/// </summary>
	Road,
	Car,
	Props
}

//游戏文字
public enum Languages {
	/// <summary>
	/// These values are keys passed to GameLanguage.GetText; GameOverUI uses gameOver, Score and
	/// BestScore.
	/// </summary>
	startGame,
	unlimiteGame,
	gamePuash,
	gameOver,
	Level,
	SelectLevel,
	Best,
	BestScore,
	LastScore,
	Price,
	Amount,
	Purchase,
	Score,
	store_GameStore,
	store_GoldLack,
	store_BuySuccess,
	level_lock,
	game_NotPass,
	game_PropsLack,
	game_CarLock,
	ohWell,
	great,
	perfect,
	newRecord
}
