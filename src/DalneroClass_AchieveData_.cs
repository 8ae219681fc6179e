using UnityEngine;

/// <summary>
/// The seven achievement tracks. GameData_.canGetAchievementIndex[i] is the last step of track i
/// reached (-1 none) and nextAchievementGetIndex[i] the next step to claim.
/// </summary>
public class DalneroClass_AchieveData_ : MonoBehaviour
{
	public static DalneroClass_AchieveItem[] achievementItems;

	/// <summary>
	/// Builds the tracks. The targets are the ladders the writers of each track check.
	/// </summary>
	public static void init(){
		achievementItems = new DalneroClass_AchieveItem[] {
			new DalneroClass_AchieveItem ("Claim the daily bonus {0} times", new int[] { 3, 7, 15 }, new int[] { 5, 10, 20 }, true),
			new DalneroClass_AchieveItem ("Upgrade your bikes {0} times", new int[] { 5, 10, 20, 40, 50 }, new int[] { 1000, 2000, 3000, 5000, 8000 }, false),
			new DalneroClass_AchieveItem ("Play for {0} minutes", new int[] { 10, 30, 60, 100 }, new int[] { 5, 10, 15, 20 }, true),
			new DalneroClass_AchieveItem ("Finish {0} races", new int[] { 3, 10, 20, 50, 100 }, new int[] { 1000, 2000, 4000, 8000, 15000 }, false),
			new DalneroClass_AchieveItem ("Win {0} money in races", new int[] { 10000, 50000, 100000, 500000, 1000000 }, new int[] { 10, 20, 30, 50, 100 }, true),
			new DalneroClass_AchieveItem ("Own {0} bikes", new int[] { 2, 5, 10 }, new int[] { 10, 30, 50 }, true),
			new DalneroClass_AchieveItem ("Buy {0} paints", new int[] { 1, 2, 3, 4 }, new int[] { 1000, 2000, 3000, 4000 }, false),
		};
	}

	/// <summary>
	/// Runs once the save is loaded: raises each track's reached step to what its saved count has
	/// passed, so a count saved without its step still counts. Track 0 is left to
	/// DailyBonus_Menu, as the claims are counted by DalneroClass_DayTimerManager.
	/// </summary>
	public static void getAchievementData(){
		reachStep (1, DalneroClass_GameData_.upgradeNum);
		reachStep (2, DalneroClass_GameData_.gameLength);
		reachStep (3, DalneroClass_GameData_.completeRaceNum);
		reachStep (4, DalneroClass_GameData_.raceGetMoney);
		reachStep (5, DalneroClass_GameData_.hasMotoNum);
		reachStep (6, DalneroClass_GameData_.buyColorNum);
		DalneroClass_GameData_.saveData();
	}

	private static void reachStep(int achievementID, int count){
		DalneroClass_AchieveItem item = achievementItems[achievementID];
		int step = -1;
		while (step + 1 < item.num && count >= item.target[step + 1]) {
			step++;
		}
		if (step > DalneroClass_GameData_.canGetAchievementIndex[achievementID]) {
			DalneroClass_GameData_.setCanGetAchievementIndex(achievementID, step);
		}
	}
}
