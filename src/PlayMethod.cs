/// <summary>
/// How a race is won. The values are the raceType column of gameData/levelData (1, 2, 3), and the
/// names are shown on the results screen.
/// </summary>
public enum PlayMethod
{
	Normal = 1,
	KnockOut = 2,
	TimeTrail = 3,
}
