using UnityEngine;

/// <summary>
/// Daily-bonus clock, kept in PlayerPrefs: the date of the last claim, the day index claimed
/// then (0 to 6) and how many bonuses have been claimed in all. Days run 0 to 6 and start over,
/// one claim a calendar day.
/// </summary>
public class DalneroClass_DayTimerManager : MonoBehaviour {

	public static DalneroClass_DayTimerManager instance;

	private static string RECEIVE_DATE = "bonusreceivedate";
	private static string RECEIVE_DAY = "bonusreceiveday";
	private static string RECEIVE_COUNT = "bonusreceivecount";

	/// <summary>
	/// Never null: falls back to a scene search, then makes its own object when the scene has none.
	/// </summary>
	public static DalneroClass_DayTimerManager Instance {
		get {
			if (instance == null) {
				instance = FindObjectOfType(typeof(DalneroClass_DayTimerManager)) as DalneroClass_DayTimerManager;
			}
			if (instance == null) {
				instance = new GameObject("DayTimerManager").AddComponent<DalneroClass_DayTimerManager>();
			}
			return instance;
		}
	}

	void Awake () {
		instance = this;
	}

	void OnDestroy () {
		instance = null;
	}

	private int today ()
	{
		return System.DateTime.Now.Year * 10000 + System.DateTime.Now.Month * 100 + System.DateTime.Now.Day;
	}

	/// <summary>
	/// True while today's bonus is still unclaimed.
	/// </summary>
	public bool IsShowBonus ()
	{
		return PlayerPrefs.GetInt(RECEIVE_DATE, 0) != today();
	}

	/// <summary>
	/// The day index that can be claimed now, the one after the last claimed, or -1 once today's
	/// bonus is claimed.
	/// </summary>
	public int GetDayBonus ()
	{
		if (!IsShowBonus()) {
			return -1;
		}
		return (PlayerPrefs.GetInt(RECEIVE_DAY, -1) + 1) % 7;
	}

	/// <summary>
	/// Bonuses claimed before the latest claim: the claim just saved is not counted, so the k-th
	/// claim leaves k-1. DailyBonus_Menu adds one for that claim, and marks days 0 to this value
	/// modulo 7 as claimed.
	/// </summary>
	public int GetBonusCountAlready ()
	{
		return PlayerPrefs.GetInt(RECEIVE_COUNT, 0) - 1;
	}

	/// <summary>
	/// Records today as the day the bonus of day index day was claimed. Written through on the
	/// next GameData_.saveData.
	/// </summary>
	public void SaveReceiveTime (int day)
	{
		PlayerPrefs.SetInt(RECEIVE_DATE, today());
		PlayerPrefs.SetInt(RECEIVE_DAY, day);
		PlayerPrefs.SetInt(RECEIVE_COUNT, PlayerPrefs.GetInt(RECEIVE_COUNT, 0) + 1);
	}
}
