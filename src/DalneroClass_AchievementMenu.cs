using UnityEngine;

/// <summary>
/// Achievement list: one row for each of the seven tracks of DalneroClass_AchieveData_, showing
/// the next step to claim, how many steps are reached and what the step pays. A row's claim
/// button is on only while its next step is reached and unclaimed (the rule of
/// PublicMenu.dalneroFunc_showAchieveHints). Back is the top bar's.
/// </summary>
public class DalneroClass_AchievementMenu : MonoBehaviour {

	public static DalneroClass_AchievementMenu instance;

	public UIButton[] btnGet = new UIButton[7];

	public UILabel[] descLabel = new UILabel[7];

	public UILabel[] progressLabel = new UILabel[7];

	public UILabel[] rewardLabel = new UILabel[7];

	/// <summary>
	/// Shown once every step of the track is claimed.
	/// </summary>
	public GameObject[] doneIcon = new GameObject[7];

	void Awake () {
		instance = this;
		for (int i = 0; i < 7; i++) {
			UIEventListener.Get(btnGet[i].gameObject).onClick = getReward;
		}
	}

	void OnDestroy () {
		instance = null;
	}

	public void hideUI ()
	{
		Destroy(gameObject);
	}

	public void ShowUI ()
	{
		transform.parent = DalneroClass_ControlInMainMenu.instance.transform;
		transform.localScale = Vector3.one;
		for (int i = 0; i < 7; i++) {
			refreshRow(i);
		}
	}

	private bool canGet (int i)
	{
		return DalneroClass_GameData_.nextAchievementGetIndex[i] < DalneroClass_AchieveData_.achievementItems[i].num
			&& DalneroClass_GameData_.canGetAchievementIndex[i] >= DalneroClass_GameData_.nextAchievementGetIndex[i];
	}

	/// <summary>
	/// A finished track keeps showing its last step. Progress reads steps reached over steps, e.g.
	/// "2/5" when canGetAchievementIndex is 1.
	/// </summary>
	private void refreshRow (int i)
	{
		DalneroClass_AchieveItem item = DalneroClass_AchieveData_.achievementItems[i];
		int next = DalneroClass_GameData_.nextAchievementGetIndex[i];
		int step = Mathf.Min(next, item.num - 1);

		descLabel[i].text = string.Format(item.desc, item.target[step]);
		progressLabel[i].text = (DalneroClass_GameData_.canGetAchievementIndex[i] + 1).ToString() + "/" + item.num.ToString();
		rewardLabel[i].text = item.reward[step].ToString() + (item.isGold ? " gold" : " money");
		btnGet[i].isEnabled = canGet(i);
		doneIcon[i].SetActive(next >= item.num);
	}

	/// <summary>
	/// Pays the row's next step in gold or money, moves the track to the step after it and saves,
	/// then the top bar's balances and achievement hint follow.
	/// </summary>
	private void getReward (GameObject obj)
	{
		DalneroClass_AudioManager.instance.play(AudioType.Button_Press);
		for (int i = 0; i < 7; i++) {
			if (obj == btnGet[i].gameObject) {
				if (canGet(i)) {
					DalneroClass_AchieveItem item = DalneroClass_AchieveData_.achievementItems[i];
					int next = DalneroClass_GameData_.nextAchievementGetIndex[i];
					if (item.isGold) {
						DalneroClass_GameData_.currentGold += item.reward[next];
						DalneroClass_GameData_.setGold(DalneroClass_GameData_.currentGold);
					} else {
						DalneroClass_GameData_.currentMoney += item.reward[next];
						DalneroClass_GameData_.setMoney(DalneroClass_GameData_.currentMoney);
					}
					DalneroClass_GameData_.setNextAchievementGetIndex(i, next + 1);
					DalneroClass_GameData_.saveData();

					refreshRow(i);
					if (DalneroClass_PublicMenu.instance != null) {
						DalneroClass_PublicMenu.instance.refreshMoneyAndGold();
						DalneroClass_PublicMenu.instance.dalneroFunc_showAchieveHints();
					}
					DalneroClass_AudioManager.instance.play(item.isGold ? AudioType.Coin : AudioType.Money);
				}
				break;
			}
		}
	}
}
