/// <summary>
/// One career level, a line of gameData/levelData read by DalneroClass_LevelsData. A struct, so
/// the new LevelStruct[40] holds usable levels. Only the field of the level's raceType among
/// lapsInNormal, timePerKnockOut and lapsInTimeTrail is read from the file.
/// </summary>
public struct LevelStruct
{
	public int levelID;
	public int trackID;
	/// <summary>1 normal race, 2 knock-out, 3 time trial (the PlayMethod values).</summary>
	public int raceType;
	public int lapsInNormal;
	/// <summary>Seconds between two knock-outs.</summary>
	public int timePerKnockOut;
	public int lapsInTimeTrail;
	public int rewardMoney;
	/// <summary>1 to 3.</summary>
	public int difficulty;
}
