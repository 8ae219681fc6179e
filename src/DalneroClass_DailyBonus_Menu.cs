/*
 * Shows a seven-day bonus grid and pays the bonus for the day that DalneroClass_DayTimerManager
 * reports as claimable. show parents the popup under the main menu control, writes the reward
 * labels and calls BtnRefreshBtn. BtnRefreshBtn reads the current day and claimed count from the
 * timer manager and sets each button, icon and label. A claim records the time, credits money or
 * gold, may raise the first achievement's tier, saves, optionally schedules a notification and
 * refreshes the grid again.
 */
using UnityEngine;

public class DalneroClass_DailyBonus_Menu : MonoBehaviour {

    public static DalneroClass_DailyBonus_Menu instance;
	
	[UnityEngine.Serialization.FormerlySerializedAs("btClose")]
	public UIButton btnClose;
	
	private int currentDay;
	
	private int hasGetDay;
	
	/// <summary>
	/// Indexed by day slot: in GetBonus_, slots 2, 4 and 5 (3000, 4000, 5000) are paid as money and
	/// the others as gold.
	/// </summary>
	private int[] bonusValue=new int[]{5,10,3000,15,4000,5000,30};
	
	[UnityEngine.Serialization.FormerlySerializedAs("btGet")]
	public UIButton[] btnGet=new UIButton[7];
	
	[UnityEngine.Serialization.FormerlySerializedAs("getIcon")]
	public GameObject[] GetIcons=new GameObject[7];
	
	[UnityEngine.Serialization.FormerlySerializedAs("bonusValueTXT")]
	public UILabel[] bonusValueLabel=new UILabel[7];
	
	[UnityEngine.Serialization.FormerlySerializedAs("daysIcon")]
	public UILabel[] daysLabel=new UILabel[7];
	public GameObject[] goldkaung;
	
	void Awake()
	{
		instance = this;
		UIEventListener.Get(btnClose.gameObject).onClick=close_DailyBonus;
		// btnGet needs at least seven entries here. Every button shares one handler, which pays
		// currentDay whichever button was clicked.
		for (int i = 0; i < 7; i++) {
			UIEventListener.Get(btnGet[i].gameObject).onClick=GetBonus_;
		}
	}

	void close_DailyBonus(GameObject obj)
	{
		DalneroClass_AudioManager.instance.play(AudioType.Button_Press);
		DalneroClass_MainMenuManagerMenu.instance.dalneroFunc_hideDailyBonus();
	}

	public void DisableControlDailyBonus()
	{
		btnClose.isEnabled = false;
		for (int i = 0; i < btnGet.Length; i++) 
		{
			btnGet [i].isEnabled = false;
		}
	}
	
	public void enableControl()
	{
		btnClose.isEnabled = true;
		for (int i = 0; i < btnGet.Length; i++) 
		{
			// Only today's slot is clickable, and with currentDay at -1 none is.
			btnGet [i].isEnabled = i == currentDay;
		}
	}

	void GetBonus_(GameObject obj)
	{
		DalneroClass_DayTimerManager.Instance.SaveReceiveTime(currentDay);
		
		DalneroClass_AudioManager.instance.play(AudioType.Button_Press);
		
		if(currentDay==2 || currentDay==4 || currentDay==5)
		{
			DalneroClass_GameData_.currentMoney+=bonusValue[currentDay];
			DalneroClass_GameData_.setMoney(DalneroClass_GameData_.currentMoney);
			
		}else
		{
			DalneroClass_GameData_.currentGold+=bonusValue[currentDay];	
			DalneroClass_GameData_.setGold(DalneroClass_GameData_.currentGold);
			
		}
		BtnRefreshBtn();
		
		// The count plus one is checked against 15, 7 and 3, highest first, and each tier moves
		// the index only from the value just below it. For example, a count of 6 gives 7, which
		// turns 0 into 1 and leaves any other value as it is.
		if (DalneroClass_DayTimerManager.Instance.GetBonusCountAlready() + 1 >= 15)
		{
			if (DalneroClass_GameData_.canGetAchievementIndex[0]==1)
			{
				DalneroClass_GameData_.canGetAchievementIndex[0]=2;
			}
		}else if (DalneroClass_DayTimerManager.Instance.GetBonusCountAlready() + 1 >= 7)
		{
			if (DalneroClass_GameData_.canGetAchievementIndex[0]==0)
			{
				DalneroClass_GameData_.canGetAchievementIndex[0]=1;
			}
		}else if (DalneroClass_DayTimerManager.Instance.GetBonusCountAlready() + 1 >= 3)
		{
			if (DalneroClass_GameData_.canGetAchievementIndex[0]==-1)
			{
				DalneroClass_GameData_.canGetAchievementIndex[0]=0;
			}
		}
		DalneroClass_GameData_.setCanGetAchievementIndex(0, DalneroClass_GameData_.canGetAchievementIndex[0]);
		
		DalneroClass_GameData_.hasGetDailyBonus=true;
		DalneroClass_GameData_.setHasGetDailyBonus(DalneroClass_GameData_.hasGetDailyBonus);
		DalneroClass_GameData_.saveData();
		
		if (DalneroClass_GameData_.isNotificationOn)
		{
			DalneroClass_Terrace.setNotification (1, DalneroClass_GameData_.hasGetDailyBonus,0,"Real Bike Racing",DalneroClass_Terrace.Notice[0]);
		}
		DalneroClass_Terrace.setDailyBonusDay();
		
		BtnRefreshBtn();
	}

	public void hide()
	{
		Destroy(gameObject);
	}

	private void normaliseScale()
	{
		transform.localScale = Vector3.one;
	}
	
	private void OnDestroy()
	{
		instance = null;
	}
	
	private void BtnRefreshBtn()
	{
		// GetDayBonus returns -1 when nothing can be claimed now, and the else branch then draws
		// the grid from the claimed count.
		currentDay=DalneroClass_DayTimerManager.Instance.GetDayBonus();
		
		hasGetDay=DalneroClass_DayTimerManager.Instance.GetBonusCountAlready();
		
		// 預設不能點
		for(int i=0;i<btnGet.Length;i++)
		{
			btnGet[i].isEnabled=false;
		}
		
		//如果今天可以領取
		if(currentDay!=-1)
		{
			//已領取的天顯示領取圖示
			for(int i=0;i<currentDay;i++)
			{
				GetIcons[i].SetActive(true);
				daysLabel[i].gameObject.SetActiveRecursively(false);
			}
			
			//今天的可以領取
			btnGet[currentDay].isEnabled=true;
			daysLabel[currentDay].gameObject.SetActiveRecursively(true);
			daysLabel[currentDay].text="CLAIM";
			goldkaung[currentDay].SetActive(true);
			GetIcons[currentDay].SetActiveRecursively(false);
			
			//餘下的天數也設false
			for(int i=currentDay+1;i<7;i++)
			{
				GetIcons[i].SetActive(false);
				daysLabel[i].gameObject.SetActiveRecursively(true);
				daysLabel[i].text="DAY "+(i+1).ToString();
				
			}
		}else{
		//如果已經領取
			for(int i=0;i<=hasGetDay%7;i++)
			{
				GetIcons[i].SetActive(true);
				daysLabel[i].text="CLAIMED";
				goldkaung[i].SetActive(false);
			}
			// hasGetDay % 7 is the last claimed slot. A count of 9 gives 2, so slots 0 to 2 were
			// marked CLAIMED above and the rest read DAY 4 to DAY 7.
			for(int i=hasGetDay%7+1;i<7;i++)
			{
				GetIcons[i].SetActive(false);
				daysLabel[i].gameObject.SetActiveRecursively(true);
				daysLabel[i].text="DAY "+(i+1).ToString();
				
			}
		}

	}
	
	public void show()
	{
		
		transform.parent =DalneroClass_ControlInMainMenu.instance.transform;
		normaliseScale();
		// Each label reads x plus the amount, e.g. "x3000" for slot 2.
		for (int i = 0; i < 7; i++) {
			bonusValueLabel[i].text="x"+ bonusValue[i].ToString();
		}
		
		//refresh所有按鈕
		BtnRefreshBtn();
	}
	
	public static DalneroClass_DailyBonus_Menu Instance {
		get {
			// Falls back to a scene search when the static field is null, e.g. before Awake has
			// run or after OnDestroy cleared it.
			if (instance == null) {
				instance = FindObjectOfType(typeof(DalneroClass_DailyBonus_Menu)) as DalneroClass_DailyBonus_Menu;
			}
			return instance;
		}
	}
}
