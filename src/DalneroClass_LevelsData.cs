/*
 * Reads the level configuration table from a text resource and parses its comma-separated lines
 * into LevelStruct values. init must run first: it copies gameData/levelData into a static string
 * and releases the asset. After that, getLevel parses a single line on demand, and
 * dalneroFunc_GetLevels fills the shared 40-entry array. In each line, column 1 is the track ID,
 * column 2 the race type, columns 3 to 5 hold race-type-specific values, column 6 is the reward
 * money and column 7 the difficulty.
 */
using UnityEngine;
using UnityEngine.Serialization;

public class DalneroClass_LevelsData : MonoBehaviour
{
	/// <summary>
	/// Sets both the array length and the last line number read by dalneroFunc_GetLevels.
	/// </summary>
	[FormerlySerializedAs("levelTotalCount")]	public const int		dalneroVib_levelTotalNum			= 40;
	#region
	/// <summary>
	/// Holds the whole table text after init. Both parsers split it again on every call.
	/// </summary>
	private static string 					levelData;
	private static TextAsset				levelOriginData;
	#endregion
	[FormerlySerializedAs("levels")]	public static LevelStruct[] 		dalneroVib_levels;


	/// <summary>
	/// Uses levelID directly as the line index, with no offset, so getLevel(1) matches
	/// dalneroVib_levels[0]. It throws if init has not run, if the line is missing, or if a field
	/// is not an integer.
	/// </summary>
	public static LevelStruct getLevel(int levelID){
		LevelStruct ls = new LevelStruct ();
		string [] lines = levelData.Split('\n');
		string strLine = lines[levelID];
		ls.levelID = levelID;
		string strRaceType = strLine.Split(',')[2];
		ls.raceType = int.Parse (strRaceType);
		// The race type selects one column and leaves the other two fields at 0. For example, the
		// line "x,3,2,0,45,0,500,2" gives trackID 3, raceType 2, timePerKnockOut 45, rewardMoney
		// 500 and difficulty 2.
		if (ls.raceType == 1) {
			var strLapsInNormal = strLine.Split (',')[3];
			ls.lapsInNormal = int.Parse (strLapsInNormal);
 		} else if (ls.raceType == 2) {
			var strTimePerKnockOut = strLine.Split (',')[4];
			ls.timePerKnockOut = int.Parse (strTimePerKnockOut);
		} else {
			var strLapsInTimeTrail = strLine.Split (',')[5];
			ls.lapsInTimeTrail = int.Parse (strLapsInTimeTrail);
		}
		var strRewardMoney = strLine.Split (',')[6];
		ls.rewardMoney = int.Parse (strRewardMoney);
		var strDifficulty = strLine.Split (',')[7];
		ls.difficulty = int.Parse (strDifficulty);
		var strTrackID = strLine.Split (',')[1];
		ls.trackID = int.Parse (strTrackID);
		
		return ls;
	}

	/// <summary>
	/// Requires init first. Fills slot i-1 from line i for i = 1..40, so line 0 is never read and
	/// dalneroVib_levels[0].levelID is 1. Missing lines or non-numeric fields throw.
	/// </summary>
	public static void dalneroFunc_GetLevels(){
		dalneroVib_levels = new LevelStruct[dalneroVib_levelTotalNum];
		int startIndex = 1;
		for (int i = startIndex; i <= dalneroVib_levelTotalNum; i++) {
			dalneroVib_levels[i - startIndex].levelID = i;
			string [] lines = levelData.Split('\n');
			
			string strLine = lines[i];
			
			string strTrackID = strLine.Split(',')[1];
			dalneroVib_levels[i - startIndex].trackID = int.Parse (strTrackID);
			
			string stateRaceType = strLine.Split (',')[2];
			dalneroVib_levels[i - startIndex].raceType = int.Parse (stateRaceType);
			
			if (dalneroVib_levels[i - startIndex].raceType == 1) {
				var strNR = strLine.Split (',')[3];
				dalneroVib_levels[i - startIndex].lapsInNormal = int.Parse (strNR);
			} else if (dalneroVib_levels[i - startIndex].raceType == 2) {
				var strKO = strLine.Split (',')[4];
				dalneroVib_levels[i - startIndex].timePerKnockOut = int.Parse (strKO);
			} else {
				var strTT = strLine.Split (',')[5];
				dalneroVib_levels[i - startIndex].lapsInTimeTrail = int.Parse (strTT);
			}
			
			var strRewardMoney = strLine.Split (',')[6];
			dalneroVib_levels[i - startIndex].rewardMoney = int.Parse (strRewardMoney);
			
			
			var strDifficulty = strLine.Split (',')[7];
			dalneroVib_levels[i - startIndex].difficulty = int.Parse (strDifficulty);

		}
	}

	/// <summary>
	/// Copies the text out before unloading the TextAsset, so levelData stays usable afterwards. A
	/// failed Resources.Load yields null, and then reading .text throws.
	/// </summary>
	public static void init(){
		// 读取配置表
		levelOriginData = Resources.Load ("gameData/levelData") as TextAsset;
		levelData = levelOriginData.text;
		Resources.UnloadAsset (levelOriginData);
		levelOriginData = null;
		Resources.UnloadUnusedAssets();
		System.GC.Collect();
	}
}
