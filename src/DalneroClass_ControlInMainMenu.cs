/*
 * Routes main-menu navigation. Each Show method hides the menus that would compete with its target
 * and frees unused resources. It then loads the target prefab from Resources if that menu's static
 * instance is null, and shows it. Dialog-style Show methods (daily bonus, exit, settings, sale,
 * create player) only disable home page input and lay the dialog on top; the matching Hide methods
 * give that input back. Full-screen switches also keep the shared public bar shown. The public
 * flags record which overlay is open, so Update can map Escape to closing the most specific layer
 * first and otherwise step back through game states.
 */
using UnityEngine;
public class DalneroClass_ControlInMainMenu : MonoBehaviour  {
	/// <summary>
	/// Set in Awake and cleared in OnDestroy; Update reads the flags below through this reference
	/// rather than through this.
	/// </summary>
	public static DalneroClass_ControlInMainMenu instance;	
	
	/// <summary>
	/// Escape checks this only when isDisplayPopWindow, isDisplayGold and isDisplayMoney are all
	/// false; it then re-applies the current game state and clears the flag.
	/// </summary>
	[HideInInspector][UnityEngine.Serialization.FormerlySerializedAs("isShowAchievement")]public bool isShowAchieveObj = false;
	/// <summary>
	/// When Escape handles this flag, the current state is re-applied and the flag cleared; it
	/// takes priority over isDisplayMoney and isShowAchieveObj.
	/// </summary>
	[HideInInspector][UnityEngine.Serialization.FormerlySerializedAs("isShowGold")]public bool isDisplayGold = false;
	[HideInInspector][UnityEngine.Serialization.FormerlySerializedAs("isShowMoney")]public bool isDisplayMoney = false;
	/// <summary>
	/// Highest-priority Escape flag. While it is true, Escape acts only if one of the three pop-up
	/// kind flags below is also set; if none is set, the press does nothing.
	/// </summary>
	[HideInInspector][UnityEngine.Serialization. FormerlySerializedAs("isShowPopWindow")]public bool isDisplayPopWindow = false;
	[HideInInspector][UnityEngine.Serialization.FormerlySerializedAs("isShowMoneyNotEnoughPop")]public bool IsShowNotEnoughMoney_Pop = false;//金币不足显示留金过
	[HideInInspector][UnityEngine.Serialization.FormerlySerializedAs("isShowGoldNotEnoughPop")]public bool IsShowNotEnoughGold_Pop = false;//金币不足显示留金过
	/// <summary>
	/// Third pop-up kind Update checks. Its Escape path also refreshes the public bar's totals and
	/// re-enables one of the money, gold or select-moto menus.
	/// </summary>
	[HideInInspector][UnityEngine.Serialization.FormerlySerializedAs("isShowVideoReward")]public bool isShowVideoReward = false;//视频奖励
	
	[UnityEngine.Serialization.FormerlySerializedAs("UICareerModeObj")]
	public GameObject CareerModeMenuObj;
	
	/// <summary>
	/// Publishes the instance in Awake, which Unity runs before any Start in the scene.
	/// </summary>
	void Awake () {		
		instance = this;
	}
	
	/// <summary>
	/// Closes the dialog opened by ShowDailyBonusMenu and re-enables the home page input it
	/// disabled. Each Hide method ends by unloading unused assets and forcing a collection, so the
	/// closed UI's memory can be released.
	/// </summary>
	public void Hide_DailyBonus() {				
		if(DalneroClass_DailyBonus_Menu.instance!=null)
		{	DalneroClass_DailyBonus_Menu.instance.hide();
		}
		
		if(DalneroClass_HomePageMenu.instance!=null)
		{
			 DalneroClass_HomePageMenu.instance. enableControl();
		}
		
		Resources.UnloadUnusedAssets();	
		System.GC.Collect();
		
	}
	
	/// <summary>
	/// Counterpart of ShowExitMenu. Update calls it when Escape is pressed on the home page while
	/// the exit dialog exists, so a second press closes the dialog.
	/// </summary>
	public void HideExitMenu() {
	
			if(DalneroClass_ExitGameMenu.instance!=null)
			{		DalneroClass_ExitGameMenu.instance.HideExitGameMenu();
			}	
	
		
		if(DalneroClass_HomePageMenu.instance!=null)
		{
			 DalneroClass_HomePageMenu.instance. enableControl();
		}
		
		Resources.UnloadUnusedAssets();	 
		System.GC.Collect();
	}
	
	/// <summary>
	/// Unlike the other Hide methods, this leaves home page input untouched, matching
	/// ShowPopWindow_, which never disables it.
	/// </summary>
	public void HidePopWindow() {
	 
		if(DalneroClass_PopWindowMenu.instance!=null)
		{	DalneroClass_PopWindowMenu.instance.hide();
		}
		
		Resources.UnloadUnusedAssets();	
		System.GC.Collect();
	}
	
	/// <summary>
	/// Counterpart of ShowSaleMenu: hides the sale menu and restores the home page input that
	/// ShowSaleMenu disabled.
	/// </summary>
	public void HideSaleMenu() {
	 
		if(DalneroClass_SaleMenu.instance!=null)
		{ DalneroClass_SaleMenu.instance.hide();
		
		}
		if(DalneroClass_HomePageMenu.instance!=null)
		{
			 DalneroClass_HomePageMenu.instance. enableControl();
		}
		Resources.UnloadUnusedAssets();	
		System.GC.Collect();
	}
	
	/// <summary>
	/// Counterpart of ShowSettingMenu: hides settings and restores home page input.
	/// </summary>
	public void HideSettingMenu() {
	
		if(DalneroClass_SettingMenu.instance!=null)
		{DalneroClass_SettingMenu.instance.hide();
	 
		}
		if(DalneroClass_HomePageMenu.instance!=null)
		{
			 DalneroClass_HomePageMenu.instance. enableControl();
		}

		Resources.UnloadUnusedAssets();	
		System.GC.Collect();
		
	}
	
	/// <summary>
	/// Clears the static reference, so other classes' null checks fail once this object is
	/// destroyed instead of reaching it.
	/// </summary>
	void OnDestroy () {
		instance = null;
	}
	
	/// <summary>
	/// Full-screen switch to achievements. It hides the moto, quick start, career, home page, gold
	/// and money menus, then makes sure the public bar and achievement screen exist and are shown.
	/// Each "instance == null → Instantiate" step is followed by a separate non-null check, so a
	/// menu is shown only if instantiating its prefab set its static instance; otherwise the call
	/// ends without showing it.
	/// </summary>
	public void ShowAchieveMenu()
	{
		Debug.LogError("zzz4");
			if(DalneroClass_SelectMotoMenu.instance!=null)
			{
				DalneroClass_SelectMotoMenu.instance.hide();
			}
			if(DalneroClass_QuickStartMenu.instance!=null)
			{
				DalneroClass_QuickStartMenu.instance.dalneroFunc_QuickGameHide();
			}
			
			if(DalneroClass_CareerMode_Menu.instance!=null)
			{
				DalneroClass_CareerMode_Menu.instance.hide();
			}
			
			if(DalneroClass_HomePageMenu.instance!=null)
			{
				DalneroClass_HomePageMenu.instance.hide();
			}
			if(DalneroClass_GoldMenu.instance!=null)
			{
				DalneroClass_GoldMenu.instance.hide();
			}
			
			if(DalneroClass_MoneyMenu.instance!=null)
			{
				DalneroClass_MoneyMenu.instance.hide();
			}	
			
			// Unloading runs after the other menus are hidden and before the new prefabs are
			// loaded, so assets of the hidden menus can be released first.
			Resources.UnloadUnusedAssets();	
			System.GC.Collect();	
		
			if(DalneroClass_PublicMenu.instance==null)
			{
				Instantiate(Resources.Load("UI/UIPublic"));
				
			}	
		if(DalneroClass_PublicMenu.instance!=null)
		{
			DalneroClass_PublicMenu.instance.show();
		}
		
		if(DalneroClass_AchievementMenu.instance==null)
		{
			Instantiate(Resources.Load("UI/UIAchievement"));
			
		}
		if(DalneroClass_AchievementMenu.instance!=null)
		{
				DalneroClass_AchievementMenu.instance.ShowUI();
		}
	}
	
	/// <summary>
	/// Lays the create-player screen over the home page without hiding it, and disables home page
	/// input. Update ignores home-page pop-ups on Escape while this screen exists.
	/// </summary>
	public void ShowCreateNameMenu()
	{
		Debug.LogError("zzz5");
		if(DalneroClass_CreatePlayersMenu.instance==null)
		{
			Instantiate(Resources.Load("UI/UICreatePlayer"));
			
		}
		if(DalneroClass_CreatePlayersMenu.instance!=null)
		{
			DalneroClass_CreatePlayersMenu.instance.show();
		}
		if(DalneroClass_HomePageMenu.instance != null)
		{
			DalneroClass_HomePageMenu.instance.disableControl();
		}
	}
	
	/// <summary>
	/// Dialog over the home page: the observer gets the window name first, then home input is
	/// disabled before the prefab loads. Hide_DailyBonus restores the input.
	/// </summary>
	public void ShowDailyBonusMenu()
	{
	#region Injected by observer component
		ShowObserver.Instance.PromptShowWindow("DailyBonusUI");
	#endregion 
		
		Debug.LogError("zzz1");
		if(DalneroClass_HomePageMenu.instance != null)
		{
			DalneroClass_HomePageMenu.instance.disableControl();
		}
		
		if(DalneroClass_DailyBonus_Menu.instance==null)
		{
			Instantiate(Resources.Load("UI/UIDailyBonus"));
			
		}
		if(DalneroClass_DailyBonus_Menu.instance!=null)
		{
			DalneroClass_DailyBonus_Menu.instance.show();
		}
		
		
	}

	
	
	/// <summary>
	/// Update calls this when Escape is pressed on the home page and no pop-up is open.
	/// </summary>
	public void ShowExitMenu()
	{
		Debug.LogError("zzz2");
		if(DalneroClass_ExitGameMenu.instance==null)
		{
			Instantiate(Resources.Load("UI/UIExit"));
			
		}
		if(DalneroClass_ExitGameMenu.instance!=null)
		{
				DalneroClass_ExitGameMenu.instance.show();
		}
		
		if(DalneroClass_HomePageMenu.instance != null)
		{
			DalneroClass_HomePageMenu.instance.disableControl();
		}
	}
	
	/// <summary>
	/// Same sequence as ShowAchieveMenu with the gold screen as target. The achievement screen is
	/// hidden through hideUI instead of the gold menu being hidden, and the gold menu is shown
	/// through Goldmenu_show.
	/// </summary>
	public void ShowGoldMenu()
	{
		Debug.LogError("zzz6");
			
			if(DalneroClass_SelectMotoMenu.instance!=null)
			{
				DalneroClass_SelectMotoMenu.instance.hide();
			}
			if(DalneroClass_QuickStartMenu.instance!=null)
			{
				DalneroClass_QuickStartMenu.instance.dalneroFunc_QuickGameHide();
			}
			
			if(DalneroClass_CareerMode_Menu.instance!=null)
			{
				DalneroClass_CareerMode_Menu.instance.hide();
			}
			
			if(DalneroClass_HomePageMenu.instance!=null)
			{
				DalneroClass_HomePageMenu.instance.hide();
			}
			

			
			if(DalneroClass_MoneyMenu.instance!=null)
			{
				DalneroClass_MoneyMenu.instance.hide();
			}
			
			
		if(DalneroClass_AchievementMenu.instance!=null)
		{
			DalneroClass_AchievementMenu.instance.hideUI();
		}	
		
			Resources.UnloadUnusedAssets();	
			System.GC.Collect();	
		
			if(DalneroClass_PublicMenu.instance==null)
			{
				Instantiate(Resources.Load("UI/UIPublic"));
				
			}	
		if(DalneroClass_PublicMenu.instance!=null)
		{
			DalneroClass_PublicMenu.instance.show();
		}
		
			if(DalneroClass_GoldMenu.instance==null)
			{
				Instantiate(Resources.Load("UI/UIGold"));
				
			}	
			
		if(DalneroClass_GoldMenu.instance!=null)
		{
			DalneroClass_GoldMenu.instance.Goldmenu_show();
		}
		
	}
	
	/// <summary>
	/// Returns to the home page. Unlike the other full-screen switches, it hides the public bar too
	/// and shows through showHomePageMenu. Home page input is not changed here.
	/// </summary>
	public void ShowHomePageMenu()
	{	
	Debug.LogError("zzz7");
			if(DalneroClass_SelectMotoMenu.instance!=null)
			{
				DalneroClass_SelectMotoMenu.instance.hide();
			}
			
			if(DalneroClass_PublicMenu.instance!=null)
			{
				DalneroClass_PublicMenu.instance.hide();
			}

			
			if(DalneroClass_QuickStartMenu.instance!=null)
			{
				DalneroClass_QuickStartMenu.instance.dalneroFunc_QuickGameHide();
			}
			
			if(DalneroClass_CareerMode_Menu.instance!=null)
			{
				DalneroClass_CareerMode_Menu.instance.hide();
			}
			
		
			if(DalneroClass_GoldMenu.instance!=null)
			{
				DalneroClass_GoldMenu.instance.hide();
			}
			
			if(DalneroClass_MoneyMenu.instance!=null)
			{
				DalneroClass_MoneyMenu.instance.hide();
			}
			
		if(DalneroClass_AchievementMenu.instance!=null)
		{
			DalneroClass_AchievementMenu.instance.hideUI();
		}	
			
			Resources.UnloadUnusedAssets();	
			System.GC.Collect();	
		
			if(DalneroClass_HomePageMenu.instance==null)
			{
				Instantiate(Resources.Load("UI/UIHomePage"));				
			}	
		if(DalneroClass_HomePageMenu.instance!=null)
		{
			DalneroClass_HomePageMenu.instance.showHomePageMenu();
		}
		
	}
	
	/// <summary>
	/// Targets the money screen. The gold menu is hidden first, just as ShowGoldMenu hides the
	/// money menu, so neither method leaves both screens up.
	/// </summary>
	public void ShowMoneyMenu()
	{
		Debug.LogError("zzz3");
			if(DalneroClass_GoldMenu.instance!=null)
			{
				DalneroClass_GoldMenu.instance.hide();
			}
			if(DalneroClass_SelectMotoMenu.instance!=null)
			{
				DalneroClass_SelectMotoMenu.instance.hide();
			}
			if(DalneroClass_QuickStartMenu.instance!=null)
			{
				DalneroClass_QuickStartMenu.instance.dalneroFunc_QuickGameHide();
			}
			
			if(DalneroClass_CareerMode_Menu.instance!=null)
			{
				DalneroClass_CareerMode_Menu.instance.hide();
			}
			
			if(DalneroClass_HomePageMenu.instance!=null)
			{
				DalneroClass_HomePageMenu.instance.hide();
			}
			
		
		if(DalneroClass_AchievementMenu.instance!=null)
		{
			DalneroClass_AchievementMenu.instance.hideUI();
		}	

			
			Resources.UnloadUnusedAssets();	
			System.GC.Collect();	
		
			if(DalneroClass_PublicMenu.instance==null)
			{
				Instantiate(Resources.Load("UI/UIPublic"));				
			}	
		if(DalneroClass_PublicMenu.instance!=null)
		{
			DalneroClass_PublicMenu.instance.show();
		}
		
			if(DalneroClass_MoneyMenu.instance==null)
			{
				Instantiate(Resources.Load("UI/UIMoney"));				
			}
		if(DalneroClass_MoneyMenu.instance!=null)
		{
			DalneroClass_MoneyMenu.instance.MoneyMenuShow();
		}
	}
	
	/// <summary>
	/// Shows the pop-up over whatever is open, without hiding menus, touching home input or freeing
	/// memory.
	/// </summary>
	public void ShowPopWindow_()
	{
		Debug.LogError("zzz8");

		if(DalneroClass_PopWindowMenu.instance==null)
		{
			Instantiate(Resources.Load("UI/UIPopWindow"));
			
		}
		if(DalneroClass_PopWindowMenu.instance!=null)
		{
			DalneroClass_PopWindowMenu.instance.dalneroFunc_showPopWin();
		}
		
	}
	
	/// <summary>
	/// Disables home page input before loading the sale prefab; HideSaleMenu undoes this.
	/// </summary>
	public void ShowSaleMenu()
	{
		Debug.LogError("zzz9");
		if(DalneroClass_HomePageMenu.instance != null)
		{
			DalneroClass_HomePageMenu.instance.disableControl();
		}
		if(DalneroClass_SaleMenu.instance==null)
		{
			Instantiate(Resources.Load("UI/UISale"));
			
		}
		if(DalneroClass_SaleMenu.instance!=null)
		{
			DalneroClass_SaleMenu.instance.show();
		}
		
	}
	
	/// <summary>
	/// Switches to the career-mode menu. The career menu is the one screen not hidden first, and it
	/// is created by activating CareerModeMenuObj rather than from a prefab.
	/// </summary>
	public void showSecondary()
	{
	#region Injected by observer component
		ShowObserver.Instance.PromptShowWindow("SelectTrackUI");
	#endregion 
		
		Debug.LogError("zzz10");
			if(DalneroClass_SelectMotoMenu.instance!=null)
			{
				DalneroClass_SelectMotoMenu.instance.hide();
			}
			if(DalneroClass_QuickStartMenu.instance!=null)
			{
				DalneroClass_QuickStartMenu.instance.dalneroFunc_QuickGameHide();
			}
			
			
			if(DalneroClass_HomePageMenu.instance!=null)
			{
				DalneroClass_HomePageMenu.instance.hide();
			}
			if(DalneroClass_GoldMenu.instance!=null)
			{
				DalneroClass_GoldMenu.instance.hide();
			}
			
			if(DalneroClass_MoneyMenu.instance!=null)
			{
				DalneroClass_MoneyMenu.instance.hide();
			}
	
			
			if(DalneroClass_AchievementMenu.instance!=null)
			{
				DalneroClass_AchievementMenu.instance.hideUI();
			}	
			
			Resources.UnloadUnusedAssets();	
			System.GC.Collect();	
		
			if(DalneroClass_PublicMenu.instance==null)
			{
				Instantiate(Resources.Load("UI/UIPublic"));
			}	
		if(DalneroClass_PublicMenu.instance!=null)
		{
			DalneroClass_PublicMenu.instance.show();
		}
		
		if(DalneroClass_CareerMode_Menu.instance==null)
		{
			// Activating the object runs Awake on its components the first time it becomes active,
			// and the next check relies on that to find the career-mode instance. If the object
			// holds no such component, nothing is shown.
			instance.CareerModeMenuObj.SetActive(true);
			
		}	
		if(DalneroClass_CareerMode_Menu.instance!=null)
		{
			DalneroClass_CareerMode_Menu.instance.show();
		}	
		
	}
	
	/// <summary>
	/// Switches to the select-moto menu after hiding quick start, career, home page, gold, money
	/// and achievements. The target menu itself is the one not hidden.
	/// </summary>
	public void ShowSelectMotoMenu()
	{
	
	 #region Injected by observer component
          ShowObserver.Instance.PromptShowWindow("SelectMotoUI");
       #endregion 
		
		Debug.LogError("zzz13");
			if(DalneroClass_QuickStartMenu.instance!=null)
			{
				DalneroClass_QuickStartMenu.instance.dalneroFunc_QuickGameHide();
			}
			
			if(DalneroClass_CareerMode_Menu.instance!=null)
			{
				DalneroClass_CareerMode_Menu.instance.hide();
			}
			
			if(DalneroClass_HomePageMenu.instance!=null)
			{
				DalneroClass_HomePageMenu.instance.hide();
			}
			if(DalneroClass_GoldMenu.instance!=null)
			{
				DalneroClass_GoldMenu.instance.hide();
			}
			
			if(DalneroClass_MoneyMenu.instance!=null)
			{
				DalneroClass_MoneyMenu.instance.hide();
			}
	
			
			if(DalneroClass_AchievementMenu.instance!=null)
			{
				DalneroClass_AchievementMenu.instance.hideUI();
			}	
			
			Resources.UnloadUnusedAssets();	
			System.GC.Collect();	
		
			if(DalneroClass_PublicMenu.instance==null)
			{
				Instantiate(Resources.Load("UI/UIPublic"));
				
			}	
		if(DalneroClass_PublicMenu.instance!=null)
		{
			DalneroClass_PublicMenu.instance.show();
		}
		
		if(DalneroClass_SelectMotoMenu.instance==null)
		{
			Instantiate(Resources.Load("UI/UISelecteMoto"));
		}	
		if(DalneroClass_SelectMotoMenu.instance!=null)
		{
			DalneroClass_SelectMotoMenu.instance.show();
		}	
	}
	
	
	/// <summary>
	/// Its target is the quick-start menu, shown through dalneroFunc_QuickGameShow. Quick start is
	/// therefore the one screen it does not hide first.
	/// </summary>
	public void ShowSelectTrackMenu()
	{
		Debug.LogError("zzz12");
			if(DalneroClass_SelectMotoMenu.instance!=null)
			{
				DalneroClass_SelectMotoMenu.instance.hide();
			}
			
			if(DalneroClass_CareerMode_Menu.instance!=null)
			{
				DalneroClass_CareerMode_Menu.instance.hide();
			}
			
			if(DalneroClass_HomePageMenu.instance!=null)
			{
				DalneroClass_HomePageMenu.instance.hide();
			}
			if(DalneroClass_GoldMenu.instance!=null)
			{
				DalneroClass_GoldMenu.instance.hide();
			}
			
			if(DalneroClass_MoneyMenu.instance!=null)
			{
				DalneroClass_MoneyMenu.instance.hide();
			}
			if(DalneroClass_AchievementMenu.instance!=null)
			{
				DalneroClass_AchievementMenu.instance.hideUI();
			}	
			
			Resources.UnloadUnusedAssets();	
			System.GC.Collect();	
		
			if(DalneroClass_PublicMenu.instance==null)
			{
				Instantiate(Resources.Load("UI/UIPublic"));
				
			}	
		if(DalneroClass_PublicMenu.instance!=null)
		{
			DalneroClass_PublicMenu.instance.show();
		}
		
		if(DalneroClass_QuickStartMenu.instance==null)
		{
			Instantiate(Resources.Load("UI/UIQuickStart"));
			
		}	
		if(DalneroClass_QuickStartMenu.instance!=null)	
		{
			DalneroClass_QuickStartMenu.instance.dalneroFunc_QuickGameShow();
		}
		
	}
	
	
	/// <summary>
	/// Settings dialog: after the observer call, home page input is disabled before the prefab
	/// loads, and HideSettingMenu restores it.
	/// </summary>
	public void ShowSettingMenu()
	{
	#region Injected by observer component
		ShowObserver.Instance.PromptShowWindow("SettingUI");
	#endregion 
		
		Debug.LogError("zzz11");
	
		if(DalneroClass_HomePageMenu.instance!=null)
		{
			DalneroClass_HomePageMenu.instance.disableControl();
		}
		
		if(DalneroClass_SettingMenu.instance==null)
		{
			Instantiate(Resources.Load("UI/UISetting"));
		}
		if(DalneroClass_SettingMenu.instance!=null)
		{
			DalneroClass_SettingMenu.instance.show();
		}
		
	}
	
	/// <summary>
	/// Escape is handled only when no fake loading menu exists and no tutorial is running. Branches
	/// are tested in priority order: the pop-up flags, then the gold, money and achievement flags,
	/// then the current game state. Each press therefore handles only the first matching case.
	/// </summary>
	void Update () {
		
		if(Input.GetKeyDown(KeyCode.Escape)&&DalneroClass_FakeLoadingMenu.instance==null&&!DalneroClass_TurtorialController.instance.isInTurtorial)
		{
			// For each not-enough pop-up, Escape clears the kind flag and isDisplayPopWindow and
			// hides the pop-up through the main menu manager. It then gives input back to the
			// public bar and the select-moto menu and re-applies the current game state.
			if(instance.isDisplayPopWindow)
			{
				if(instance.IsShowNotEnoughGold_Pop)
				{
					instance.IsShowNotEnoughGold_Pop=false;
					instance.isDisplayPopWindow = false;
					DalneroClass_MainMenuManagerMenu.instance.dalneroFunc_HidePopWindow();
					
					if(DalneroClass_PublicMenu.instance != null)
					{
						DalneroClass_PublicMenu.instance.dalneroFunc_AddControl();
					}
					
					if(DalneroClass_SelectMotoMenu.instance != null)
					{
						DalneroClass_SelectMotoMenu.instance.enableControl();
					}
									
					// Re-applies the current game state rather than moving to another one.
					DalneroClass_MainMenuManagerMenu.instance.setState(DalneroClass_WholeData.GameState_,false);
				}
				else if(instance.IsShowNotEnoughMoney_Pop)
				{
					instance.IsShowNotEnoughMoney_Pop=false;
					instance.isDisplayPopWindow = false;
					DalneroClass_MainMenuManagerMenu.instance.dalneroFunc_HidePopWindow();
					
					if(DalneroClass_PublicMenu.instance != null)
					{
						DalneroClass_PublicMenu.instance.dalneroFunc_AddControl();
					}
					
					if(DalneroClass_SelectMotoMenu.instance != null)
					{
						DalneroClass_SelectMotoMenu.instance.enableControl();
					}
									
					DalneroClass_MainMenuManagerMenu.instance.setState(DalneroClass_WholeData.GameState_,false);
				}
				// 视频奖励
				else if(instance.isShowVideoReward)
				{
					instance.isShowVideoReward=false;
					instance.isDisplayPopWindow = false;
					DalneroClass_MainMenuManagerMenu.instance.dalneroFunc_HidePopWindow();
					
					if(DalneroClass_PublicMenu.instance != null)
					{
						DalneroClass_PublicMenu.instance.dalneroFunc_AddControl();
						DalneroClass_PublicMenu.instance.refreshMoneyAndGold();
						
					}
					
					// Only the first existing menu among money, gold and select-moto, in that
					// order, gets its input back.
					if(DalneroClass_MoneyMenu.instance != null)
					{
						DalneroClass_MoneyMenu.instance.enableControl();
					}
					else if(DalneroClass_GoldMenu.instance != null)
					{
						DalneroClass_GoldMenu.instance.enableControl_GoldMenu();
					}
					else if(DalneroClass_SelectMotoMenu.instance != null)
					{
						DalneroClass_SelectMotoMenu.instance.enableControl();
					}
					
				}
			}
			else if(instance.isDisplayGold)
			{
				// The gold, money and achievement flags each re-apply the current state and clear
				// themselves. Only the first set flag is handled on each press.
				DalneroClass_MainMenuManagerMenu.instance.setState(DalneroClass_WholeData.GameState_,false);
				instance.isDisplayGold = false;
			}
			else if(instance.isDisplayMoney)
			{
				DalneroClass_MainMenuManagerMenu.instance.setState(DalneroClass_WholeData.GameState_,false);
				instance.isDisplayMoney = false;
			}
			else if(instance.isShowAchieveObj)
			{
				DalneroClass_MainMenuManagerMenu.instance.setState(DalneroClass_WholeData.GameState_,false);
				instance.isShowAchieveObj = false;
			}
			else if(DalneroClass_WholeData.GameState_ ==GameState.QuickStart)
			{
				
				// Back from quick start and from the career UI both go to the home page, while
				// back from SelectMoto goes to the career UI. That gives a two-press path
				// SelectMoto → CareerUI → HomePage.
				DalneroClass_MainMenuManagerMenu.instance.setState(GameState.HomePage);
				
			}
			else if(DalneroClass_WholeData.GameState_ ==GameState.CareerUI)
			{
				
				DalneroClass_MainMenuManagerMenu.instance.setState(GameState.HomePage);
				
			}
			
			else if(DalneroClass_WholeData.GameState_ ==GameState.SelectMoto)
			{
				DalneroClass_MainMenuManagerMenu.instance.setState(GameState.CareerUI);
			}
			else if(DalneroClass_WholeData.GameState_ ==GameState.HomePage)
			{
				
				// On the home page the full-screen item closes first. Home-page pop-ups are
				// handled only when no create-player screen exists, so the name entry cannot be
				// dismissed with back. Pop-ups are closed one per press in the order daily bonus,
				// settings, sale, exit; with none open, back opens the exit dialog.
				if(DalneroClass_Terrace.isFullScreenSmallShowing())
				{
					DalneroClass_Terrace.hideFullScreenSmall();
				}
				else if(DalneroClass_CreatePlayersMenu.instance==null)
				{
					if(DalneroClass_DailyBonus_Menu.instance!=null)
					{
						DalneroClass_MainMenuManagerMenu.instance.dalneroFunc_hideDailyBonus();
					}
					else if(DalneroClass_SettingMenu.instance != null)
					{
						DalneroClass_MainMenuManagerMenu.instance.hideSetting();
					}
					else if(DalneroClass_SaleMenu.instance != null)
					{	
						DalneroClass_MainMenuManagerMenu.instance.dalneroFunc_hideSale();
					}
					else if(DalneroClass_ExitGameMenu.instance!=null)
					{
						HideExitMenu();
					}
					else
					{
						ShowExitMenu();
					}
				}
				
			}
		}
	}
}
