// The main menu's start, home page and its dialogs, run through the host's commands.
using System;
using UnityEngine;
using Xunit;

// Saves the main-menu and achievement tests start from.
static class Menu
{
	// A fresh save with the loading screen through and a name made: the home page with the career hint.
	public static Session Named()
	{
		var game = new Session();
		// Three seconds let the fake loading reach 100 and show the name prompt, which the first
		// test checks at 0.5 and 3 seconds.
		game.Run("wait 3\ntype inputField Rider\nclick btCreate");
		return game;
	}

	// Past the first hints (career, first level, the garage's Start), then restarted: the home page
	// with today's daily bonus open by itself.
	public static Session Ready()
	{
		var game = Named();
		// The clicks need no waits between them, because each hint passes on its highlighted
		// button. The bonus opens by itself only on a later start, so the session is restarted.
		game.Run("click btCareer\nclick BtnNext\nclick btStart");
		game.Start();
		game.Run("wait 3");
		return game;
	}

	/// <summary>
	/// There is one AudioSource per AudioType, indexed by the enum's integer value.
	/// </summary>
	public static bool Playing(AudioType type) { return DalneroClass_AudioManager.instance.VoiceResources[(int)type].isPlaying; }
}

public class MainMenuTests
{
	[Fact]
	public void StartCountsTheLoadingTo100ThenShowsTheHomePageWithTheBike()
	{
		var game = new Session();
		// At 0.5 seconds the fake loading label reads 25%; by 3 seconds it is gone and the home
		// page is showing.
		Assert.Contains("FakeLoading/ProgressLabel: 25%", game.Run("wait 0.5\nscreen"));
		string home = game.Run("wait 2.5\nscreen");
		Assert.DoesNotContain("FakeLoading/ProgressLabel", home);
		Assert.Contains("UIHomePage(Clone)/btCareer [button", home);
		Assert.Equal(40, DalneroClass_LevelsData.dalneroVib_levels.Length);
		GameObject bike = DalneroClass_MotoShowManager.instance.CurrentMoto;
		Assert.Equal(DalneroClass_MotoData.AllMoto[0].name, bike.name);
		// The shown bike is a copy of AllMoto[0], parented under a direct child of garage.
		Assert.Same(HostCommands.Find("garage").transform, bike.transform.parent.parent);

		game.Run("type inputField Rider\nclick btCreate");
		// The restart shows that the saved name keeps the prompt from coming back.
		game.Start();
		home = game.Run("wait 3\nscreen");
		Assert.Contains("UIHomePage(Clone)/btCareer [button]", home);
		Assert.DoesNotContain("UICreatePlayer", home);
		Assert.Equal("Rider", DalneroClass_GameData_.playerName);
		Assert.NotNull(DalneroClass_MotoShowManager.instance.CurrentMoto);
		Assert.DoesNotContain("Exception", game.All);
	}

	[Fact]
	public void AGoodNameIsSavedAndClosesThePromptWhileABlankOneIsNotKept()
	{
		var game = new Session();
		Assert.Contains("UICreatePlayer(Clone)/btCreate [button]", game.Run("wait 3\nscreen"));
		// The home page sits behind the prompt with its settings button disabled.
		Assert.Contains("UIHomePage(Clone)/btSetting [button, disabled]", game.Screen());
		game.Run("type inputField\nclick btCreate");
		// A blank name is stored as Player.
		Assert.Equal("Player", PlayerPrefs.GetString("playername"));

		game = new Session();
		game.Run("wait 3\ntype inputField Ace Rider\nclick btCreate");
		Assert.DoesNotContain("UICreatePlayer", game.Screen());
		game.Start();
		Assert.DoesNotContain("UICreatePlayer", game.Run("wait 3\nscreen"));
		Assert.Equal("Ace Rider", DalneroClass_GameData_.playerName);
		Assert.DoesNotContain("Exception", game.All);
	}

	[Fact]
	public void DailyBonusOpensByItselfWhenDuePaysTodayOnceAndOpensFromItsButton()
	{
		var game = Menu.Named();
		Assert.DoesNotContain("UIDailyBonus", game.Screen());   // not before the career hint is passed
		game = Menu.Ready();
		string bonus = game.Screen();
		Assert.Contains("UIDailyBonus(Clone)/daysLabel[0]: CLAIM", bonus);
		Assert.Contains("UIDailyBonus(Clone)/btnGet[0] [button]", bonus);
		Assert.Contains("UIDailyBonus(Clone)/btnGet[1] [button, disabled]", bonus);
		Assert.DoesNotContain("UISale", bonus);   // one dialog at a time: the sale waits for a start with no bonus due

		bonus = game.Run("click btnGet[0]\nscreen");
		// The first day pays 5 gold. A second click is refused and pays nothing more.
		Assert.Equal(5, DalneroClass_GameData_.currentGold);
		Assert.Contains("UIDailyBonus(Clone)/daysLabel[0]: CLAIMED", bonus);
		Assert.Contains("UIDailyBonus(Clone)/btnGet[0] [button, disabled]", bonus);
		Assert.Contains("btnGet[0] is disabled", game.Run("click btnGet[0]"));
		Assert.Equal(5, DalneroClass_GameData_.currentGold);

		game.Start();
		// The bonus was claimed today, so the restart opens the sale instead, and the bonus
		// reopens from its button in the claimed state.
		Assert.DoesNotContain("UIDailyBonus", game.Run("wait 3\nscreen"));
		bonus = game.Run("click UISale(Clone)/btClose\nclick btDailyBonus\nscreen");
		Assert.Contains("UIDailyBonus(Clone)/daysLabel[0]: CLAIMED", bonus);
		Assert.DoesNotContain("btnGet[0] [button]", bonus);
		Assert.Equal(5, DalneroClass_GameData_.currentGold);
		Assert.Contains("UIHomePage(Clone)/btCareer [button]", game.Run("click UIDailyBonus(Clone)/btClose\nscreen"));
		Assert.DoesNotContain("Exception", game.All);
	}

	[Fact]
	public void TheNextDayPaysTheNextDayAndItsThirdClaimReachesTheBonusAchievement()
	{
		var game = Menu.Ready();
		game.Run("click btnGet[0]");
		// Two claims made, the last one yesterday.
		PlayerPrefs.SetInt("bonusreceivecount", 2);
		PlayerPrefs.SetInt("bonusreceiveday", 1);
		PlayerPrefs.SetInt("bonusreceivedate", int.Parse(DateTime.Now.AddDays(-1).ToString("yyyyMMdd")));
		PlayerPrefs.Save();
		game.Start();
		string bonus = game.Run("wait 3\nscreen");
		Assert.Contains("UIDailyBonus(Clone)/daysLabel[2]: CLAIM", bonus);
		// The bonus achievement's index is -1 until the third claim sets it to 0.
		Assert.Equal(-1, DalneroClass_GameData_.canGetAchievementIndex[0]);

		bonus = game.Run("click btnGet[2]\nscreen");
		// 10000 is the starting money.
		Assert.Equal(10000 + 3000, DalneroClass_GameData_.currentMoney);   // day 3 pays money
		Assert.Contains("daysLabel[2]: CLAIMED", bonus);
		Assert.Contains("daysLabel[3]: DAY 4", bonus);
		Assert.Equal(0, DalneroClass_GameData_.canGetAchievementIndex[0]);
		Assert.DoesNotContain("Exception", game.All);
	}

	[Fact]
	public void SettingsSwitchTheMusicAndTheSoundsAndSurviveARestart()
	{
		var game = Menu.Ready();
		string settings = game.Run("click UIDailyBonus(Clone)/btClose\nclick btSetting\nscreen");
		Assert.Contains("btMusicSwitch/musicSwitchLabel: ON", settings);
		Assert.True(Menu.Playing(AudioType.Menu));
		settings = game.Run("click btMusicSwitch\nclick btSoundSwitch\nscreen");
		Assert.Contains("btMusicSwitch/musicSwitchLabel: OFF", settings);
		Assert.Contains("btSoundSwitch/soundSwitchLabel: OFF", settings);
		Assert.False(Menu.Playing(AudioType.Menu));

		// The restart proves both switches are saved: neither the menu music nor the button sound
		// plays until both are switched back on.
		game.Start();
		settings = game.Run("wait 3\nclick UIDailyBonus(Clone)/btClose\nclick btSetting\nscreen");
		Assert.Contains("btMusicSwitch/musicSwitchLabel: OFF", settings);
		Assert.Contains("btSoundSwitch/soundSwitchLabel: OFF", settings);
		Assert.False(Menu.Playing(AudioType.Menu));
		Assert.False(Menu.Playing(AudioType.Button_Press));
		game.Run("click btMusicSwitch\nclick btSoundSwitch\nclick UISetting(Clone)/btClose");
		Assert.True(Menu.Playing(AudioType.Menu));
		Assert.True(Menu.Playing(AudioType.Button_Press));
		Assert.DoesNotContain("Exception", game.All);
	}

	[Fact]
	public void TheTopBarOpensTheStoresWhosePacksGrantNothingWhileBillingIsUnpaid()
	{
		var game = Menu.Ready();
		string gold = game.Run("click UIDailyBonus(Clone)/btClose\nclick btCareer\nclick btGold\nscreen");
		Assert.Contains("UIGold(Clone)/GoldValueLabel[2]: 130", gold);
		// A pack button only sends a billing request to the platform. Without a paid answer the
		// gold stays at 0 and the money at 10000.
		Assert.Contains("platform: billing 2", game.Run("click BtnBuyGold[2]"));
		string money = game.Run("click btMoney\nscreen");
		// Opening the money store closes the gold store.
		Assert.DoesNotContain("UIGold", money);
		Assert.Contains("UIMoney(Clone)/MoneyValueLabel[0]: 5000", money);
		Assert.Contains("platform: billing 6", game.Run("click BuyMoneyBtn[0]"));
		money = game.Screen();
		Assert.Contains("btGold/goldValue: 0", money);
		Assert.Contains("btMoney/moneyValue: 10000", money);
		Assert.DoesNotContain("Exception", game.All);
	}

	[Fact]
	public void APaidAnswerGrantsThePackAndTheSaleWhichThenNoLongerOpens()
	{
		var game = Menu.Ready();
		game.Run("click btnGet[0]\nclick UIDailyBonus(Clone)/btClose");
		game.Start();
		Assert.Contains("UISale(Clone)/btGet [button]", game.Run("wait 3\nscreen"));   // the bonus is claimed, so the sale opens
		// A billing request alone grants nothing: the money stays at 10000 and the sale stays
		// open.
		Assert.Contains("platform: billing 12", game.Run("click UISale(Clone)/btGet"));
		Assert.Contains("UISale(Clone)/btGet [button]", game.Screen());
		Assert.Equal(10000, DalneroClass_GameData_.currentMoney);
		try
		{
			// A static switch that makes the platform answer paid. The finally clears it, so later
			// tests see unpaid answers again.
			DalneroClass_Terrace.answerPaidForTest = true;
			Assert.DoesNotContain("UISale", game.Run("click UISale(Clone)/btGet\nscreen"));
			// The sale adds 26000 and then never opens again, as the next start shows.
			Assert.Equal(10000 + 26000, DalneroClass_GameData_.currentMoney);
			game.Run("click btCareer\nclick btGold\nclick BtnBuyGold[0]");
			Assert.Contains("btGold/goldValue: 25", game.Screen());   // 5 from the bonus, 20 bought
		}
		finally { DalneroClass_Terrace.answerPaidForTest = false; }
		game.Start();
		Assert.DoesNotContain("UISale", game.Run("wait 3\nscreen"));
		Assert.Equal(10000 + 26000, DalneroClass_GameData_.currentMoney);
		Assert.DoesNotContain("Exception", game.All);
	}

	[Fact]
	public void RewardVideosAskThePlatformAndPayWithANoticeWhenItReportsTheEnd()
	{
		var game = Menu.Ready();
		game.Run("click UIDailyBonus(Clone)/btClose\nclick btCareer\nclick btGold");
		// The video is only requested; nothing is paid until the platform's WatchVideoSuccess is
		// sent.
		Assert.Contains("platform: reward video", game.Run("click UIGold(Clone)/BtnVideo"));
		Assert.Equal(0, DalneroClass_GameData_.currentGold);
		string notice = game.Run("send UIGold(Clone) WatchVideoSuccess\nscreen");
		Assert.Contains("UIPopWindow(Clone)/description: You get gold 1!", notice);
		notice = game.Run("click btOK\nscreen");
		Assert.DoesNotContain("UIPopWindow", notice);
		// Store videos pay 1 gold or 100 money, shown in a notice that closes on its OK.
		Assert.Contains("btGold/goldValue: 1", notice);

		game.Run("click btMoney\nclick UIMoney(Clone)/BtnVideo");
		Assert.Contains("You get money 100!", game.Run("send UIMoney(Clone) WatchVideoSuccess\nscreen"));
		Assert.Contains("btMoney/moneyValue: 10100", game.Run("click btOK\nscreen"));

		// Back leaves the money store for the career screen, and BtnNext then opens the garage.
		game.Run("click btBack\nclick BtnNext");
		Assert.Contains("platform: reward video", game.Run("click btfreegold"));
		// The garage's free-gold video pays both rewards, taking gold from 1 to 101 and money from
		// 10100 to 20100.
		Assert.Contains("UIPopWindow(Clone)/btOK [button]", game.Run("send UISelecteMoto(Clone) WatchVideoSuccess\nscreen"));
		notice = game.Run("click btOK\nscreen");
		Assert.Contains("btGold/goldValue: 101", notice);
		Assert.Contains("btMoney/moneyValue: 20100", notice);
		Assert.DoesNotContain("Exception", game.All);
	}

	[Fact]
	public void BackWalksTheScreensAndOnTheHomePageOpensTheExitDialog()
	{
		var game = Menu.Ready();
		// Escape from the achievements screen returns to the career screen, and so does Back from
		// the money store.
		game.Run("click UIDailyBonus(Clone)/btClose\nclick btCareer\nclick btAchievement\nkey escape");
		Assert.Contains("CareerModeMenuObj/BtnNext [button]", game.Screen());
		game.Run("click btMoney\nclick btBack");
		Assert.Contains("CareerModeMenuObj/BtnNext [button]", game.Screen());
		game.Run("click BtnNext\nclick UpgradeUI");                   // the garage's upgrade hint ends on Upgrade
		Assert.Contains("UpgradeOneByOne/btUpgradeSpeed [button]", game.Screen());
		game.Run("click btBack");
		Assert.Contains("PaintAndUpgrad/UpgradeUI [button]", game.Screen());
		game.Run("click btBack");
		Assert.Contains("CareerModeMenuObj/BtnNext [button]", game.Screen());
		// Escape on the career screen returns to the home page, with UIPublic gone.
		string home = game.Run("key escape\nscreen");
		Assert.Contains("UIHomePage(Clone)/btCareer [button]", home);
		Assert.DoesNotContain("UIPublic", home);

		Assert.Contains("platform: hideFullScreenSmall", game.Run("key escape"));   // the start's full-screen ad goes first
		// The second escape opens the exit dialog; No closes it, and Yes asks the application to
		// quit.
		Assert.Contains("UIExit(Clone)/btNo [button]", game.Run("key escape\nscreen"));
		Assert.Contains("UIHomePage(Clone)/btCareer [button]", game.Run("click btNo\nscreen"));
		Assert.DoesNotContain("UIExit", game.Screen());
		Assert.Contains("application: quit", game.Run("key escape\nclick btYes"));
		Assert.DoesNotContain("Exception", game.All);
	}

	[Fact]
	public void BackClosesAPopUpBeforeTheScreenUnderIt()
	{
		var game = Menu.Ready();
		game.Run("key escape");                                      // the start's full-screen ad
		// After the ad is closed, escape closes the daily bonus that opened at the start.
		Assert.DoesNotContain("UIDailyBonus", game.Run("key escape\nscreen"));
		Assert.Contains("UISetting(Clone)/btClose", game.Run("click btSetting\nscreen"));
		Assert.Contains("UIHomePage(Clone)/btSetting [button]", game.Run("key escape\nscreen"));
		game.Run("click btCareer\nclick btGold\nclick UIGold(Clone)/BtnVideo\nsend UIGold(Clone) WatchVideoSuccess\nkey escape");
		string store = game.Screen();
		// Escape closes the video's notice first and leaves the gold store open; the next escape
		// returns to the career screen.
		Assert.DoesNotContain("UIPopWindow", store);
		Assert.Contains("UIGold(Clone)/BtnVideo [button]", store);
		Assert.Contains("CareerModeMenuObj/BtnNext [button]", game.Run("key escape\nscreen"));
		Assert.DoesNotContain("Exception", game.All);
	}

	[Fact]
	public void TheCareerHintFollowsTheNameAndEndsOnCareer()
	{
		var game = Menu.Named();
		string home = game.Screen();
		Assert.Contains("UIHomePage(Clone)/btCareer [button]", home);
		Assert.Contains("UIHomePage(Clone)/btSetting [button, disabled]", home);
		Assert.Contains("UIHomePage(Clone)/btDailyBonus [button, disabled]", home);
		// The career hint highlights btCareer and disables the other home buttons.
		Assert.True(HostCommands.Find("ojHighLight").activeInHierarchy);
		Assert.DoesNotContain("UIExit", game.Run("key escape\nkey escape\nscreen"));   // back does nothing during the hint

		game.Run("click btCareer");
		// Clicking the highlighted button marks the StartCareer hint as passed. After a restart,
		// that frees the settings button and hides the highlight.
		Assert.True(DalneroClass_GameData_.hasPassTutorial[(int)TurtorialType.StartCareer]);
		game.Start();
		home = game.Run("wait 3\nclick UIDailyBonus(Clone)/btClose\nscreen");
		Assert.Contains("UIHomePage(Clone)/btSetting [button]", home);
		Assert.False(HostCommands.Find("ojHighLight").activeInHierarchy);
		Assert.DoesNotContain("Exception", game.All);
	}
}
