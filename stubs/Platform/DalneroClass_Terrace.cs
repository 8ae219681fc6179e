// Plain stand-in for the phone platform bridge (ads, billing, analytics, notifications, the platform's coin
// store). Nothing here reaches a platform: each call prints one line saying what was asked. Billing answers
// unpaid (the purchase is handed on and never confirmed) unless a test's own call says otherwise; the coin
// store holds no values, so the game keeps money and gold in PlayerPrefs.
using UnityEngine;

public static class DalneroClass_Terrace
{
	internal static bool answerPaidForTest;
	static bool fullScreenSmallShowing;

	public static string[] Notice = { "Your daily bonus is waiting!", "Come back and race again!" };
	public static bool ISWaitFake_LoadingOver;
	public static float lanuchWaitTime = 1f;

	static void Asked(string what) { Engine.Log("platform: " + what); }

	public static bool callBilling(int goodsId) { Asked("billing " + goodsId); return !answerPaidForTest; }
	public static int readCoins() { return -1; }
	public static int readMoney() { return -1; }
	public static bool saveCoins(int coins) { return false; }
	public static bool saveMoney(int money) { return false; }

	public static void setNotification(int id, bool hasGotReward, long delayMs, string title, string message)
	{
		Asked("notification " + id + " in " + delayMs + " ms: " + message);
	}
	public static void disableFakeLoading() { Asked("disableFakeLoading"); }
	public static void showFullScreenSmall() { fullScreenSmallShowing = true; Asked("showFullScreenSmall"); }
	public static void hideFullScreenSmall() { fullScreenSmallShowing = false; Asked("hideFullScreenSmall"); }
	public static bool isFullScreenSmallShowing() { return fullScreenSmallShowing; }
	public static void showFeatureView() { Asked("showFeatureView"); }
	public static void hideFeatureView() { Asked("hideFeatureView"); }
	public static void rating() { Asked("rating"); }
	public static void showMoreGames() { Asked("showMoreGames"); }
	public static void PlayinternalPlayReward() { Asked("reward video"); }
	public static void setDailyBonusDay() { Asked("setDailyBonusDay"); }
	public static void flurryEvent_onRetryTime(int levelID) { Asked("event retry level " + levelID); }
	public static void flurryEvent_onLogLevelSecondDay(int levelIndex) { Asked("event second day level " + levelIndex); }
	public static void flurryEvent_onLogMotoLevel(int motoIndex, int level) { Asked("event second day moto " + motoIndex + " level " + level); }
}
