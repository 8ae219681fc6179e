/// <summary>
/// Which screen or phase the game is in. WholeData starts it at Loading, for the first start.
/// </summary>
public enum GameState
{
	NULL = 0,
	Loading = 1,
	HomePage = 2,
	CareerUI = 3,
	QuickStart = 4,
	SelectMoto = 5,
	Play = 6,
	Pause = 7,
	Complete = 8,
	InGame = 9,
}
