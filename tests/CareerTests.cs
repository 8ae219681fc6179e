// Career levels and quick race, run through the host's commands.
using UnityEngine;
using Xunit;

// Routes through the menus that the career and garage tests share, and small readers of the screen.
static class Route
{
	// A fresh save to the career list: the name made, the home page's career hint ended on its button.
	public const string Career = "wait 5\ntype inputField Rider\nclick btCreate\nwait 1\nclick btCareer\nwait 1";

	// A restart's home page, with the daily bonus and sale windows that open by themselves closed.
	public const string Home = "wait 5\nclick UIDailyBonus(Clone)/btClose\nwait 1\nclick UISale(Clone)/btClose\nwait 1";

	// The platform reports a finished reward video to the garage (100 gold, 10000 money); OK closes the notice.
	public const string Video = "send UISelecteMoto(Clone) WatchVideoSuccess\nwait 1\nclick btOK\nwait 1";

	// The race colleague's level-1 win: countdown and throttle hint, two laps with the player ahead, the
	// results, the rate prompt closed.
	public const string WinRace = "wait 5\npress btAddSpeed\nwait 1\nmove playerMoto -100 -2.4 -60\n"
		+ "trigger playerMoto HalfWay\ntrigger playerMoto Terminal\nmove playerMoto -98 -2.4 -55\n"
		+ "trigger playerMoto HalfWay\ntrigger playerMoto Terminal\nwait 6\nclick btNo\nwait 1";

	// The garage's main view on bike 0 with its first-time hints passed: the first race started from
	// the garage, a restart, career, NEXT, the upgrade hint ended on its button, back from the upgrades.
	public static Session Garage()
	{
		var game = new Session();
		game.Run(Career + "\nclick BtnNext\nwait 1\nclick btStart\nwait 2");
		game.Start().Run(Home + "\nclick btCareer\nwait 1\nclick BtnNext\nwait 1\nclick UpgradeUI\nwait 1\nclick btBack\nwait 1");
		return game;
	}

	// Garage, then bike 0 fully upgraded for gold and bike 1 bought with money (20000 - 10000 left).
	public static Session BikeOne()
	{
		Session game = Garage();
		game.Run(Video + "\nclick UpgradeUI\nwait 1\nclick btUpgrade\nwait 1\nclick btBack\nwait 1\nclick btNext\nwait 1\nclick btBuy\nwait 3");
		return game;
	}

	public static string Text(string name) { return HostCommands.Find(name).GetComponent<UILabel>().text; }
	public static bool Enabled(string name) { return HostCommands.Find(name).GetComponent<UIButton>().isEnabled; }
	public static bool Shown(string name) { return HostCommands.Find(name).activeInHierarchy; }
}

public class CareerTests
{
	[Fact]
	public void CareerListsTheLevelsNextTakesThePickToTheGarageAndAWinOpensLevelTwoWithItsRank()
	{
		var game = new Session();
		game.Run(Route.Career);
		Assert.Equal("1", Route.Text("level1/PosName"));
		Assert.Equal("40", Route.Text("level40/PosName"));
		Assert.Equal("Normal", Route.Text("level1/dalneroVib_RaceLabel"));
		Assert.Equal("KnockOut", Route.Text("level2/dalneroVib_RaceLabel"));
		Assert.Equal("TimeTrail", Route.Text("level4/dalneroVib_RaceLabel"));
		Assert.False(HostCommands.Find("level1/dalneroVib_lockIcon").activeSelf);
		Assert.True(HostCommands.Find("level2/dalneroVib_lockIcon").activeSelf);
		Assert.True(HostCommands.Find("level40/dalneroVib_lockIcon").activeSelf);
		Assert.False(HostCommands.Find("level1/dalneroVib_RankObj").activeSelf);

		game.Run("click BtnNext\nwait 1");
		Assert.Equal(1, DalneroClass_WholeData.CurLevel.levelID);
		Assert.Equal(0, DalneroClass_WholeData.CurTrack_Id);
		Assert.Equal(PlayMethod.Normal, DalneroClass_WholeData.Cur_PlayMethod);
		Assert.Equal(RaceType.Normal, DalneroClass_WholeData.Cur_RaceType);
		Assert.Null(DalneroClass_CareerMode_Menu.instance);
		Assert.NotNull(DalneroClass_SelectMotoMenu.instance);

		// Won from the garage's Start, the results' next returns to the list: level 2 opens with the
		// unlock effect (once), level 1 shows 1st and the gold cup.
		game.Run("click btStart\nwait 3\n" + Route.WinRace + "\nclick btNextRace\nwait 1");
		Assert.True(Route.Shown("level2/dalneroVib_GlareUnlock"));
		game.Run("wait 3");
		Assert.False(Route.Shown("level2/dalneroVib_GlareUnlock"));
		Assert.True(Route.Enabled("level2"));
		Assert.False(HostCommands.Find("level2/dalneroVib_lockIcon").activeSelf);
		Assert.Equal("1st", Route.Text("level1/dalneroVib_RankObj/dalneroVib_RankNumLabel"));
		Assert.Equal("goldCup", HostCommands.Find("level1/dalneroVib_RankObj/dalneroVib_cupTexture").GetComponent<UITexture>().mainTexture.name);
		Assert.False(Route.Enabled("level3"));
		game.Run("click btBack\nwait 1\nclick btCareer");
		Assert.False(Route.Shown("level2/dalneroVib_GlareUnlock"));

		// Kept over a restart; back returns home; picking level 2 takes its track and race kind.
		game.Start().Run(Route.Home + "\nclick btCareer\nwait 1");
		Assert.True(Route.Enabled("level2"));
		Assert.Equal("1st", Route.Text("level1/dalneroVib_RankObj/dalneroVib_RankNumLabel"));
		game.Run("click btBack\nwait 1");
		Assert.Null(DalneroClass_CareerMode_Menu.instance);
		Assert.True(Route.Shown("UIHomePage(Clone)/btCareer"));
		game.Run("click btCareer\nwait 1\nclick level2\nclick BtnNext\nwait 1");
		Assert.Equal(2, DalneroClass_WholeData.CurLevel.levelID);
		Assert.Equal(1, DalneroClass_WholeData.CurTrack_Id);
		Assert.Equal(PlayMethod.KnockOut, DalneroClass_WholeData.Cur_PlayMethod);
		Assert.DoesNotContain("Exception", game.All);
	}

	[Fact]
	public void QuickRaceNeedsBikeOneAndATrackButtonRacesThatTrack()
	{
		var game = new Session();
		Assert.Contains("btQuickGame is disabled", game.Run("wait 5\ntype inputField Rider\nclick btCreate\nwait 1\nclick btQuickGame"));

		game = Route.BikeOne();
		game.Run("click btBack\nwait 1\nclick btBack\nwait 1\nclick btQuickGame\nwait 1");
		Assert.NotNull(DalneroClass_QuickStartMenu.instance);
		string output = game.Run("click dalneroVib_TrackBtn[2]\nwait 3\nscreen");
		Assert.Contains("scene: Racing", output);
		Assert.Contains("LAP 1/1", output);
		Assert.Equal(2, DalneroClass_WholeData.CurTrack_Id);
		Assert.Equal(PlayMethod.Normal, DalneroClass_WholeData.Cur_PlayMethod);
		Assert.Equal(RaceType.Quick, DalneroClass_WholeData.Cur_RaceType);
		Assert.Equal(2, PlayerPrefs.GetInt("currentTrack"));
		Assert.DoesNotContain("Exception", game.All);
	}

	[Fact]
	public void FirstLevelTutorialRunsOnceAndEndsOnNext()
	{
		var game = new Session();
		string output = game.Run(Route.Career + "\nclick level1\nclick btBack");
		Assert.True(DalneroClass_TurtorialController.instance.isInTurtorial);
		Assert.Equal(TurtorialType.FirstCity, DalneroClass_TurtorialController.instance.CurTurtorialType);
		Assert.Contains("level1 is disabled", output);
		Assert.Contains("btBack is disabled", output);

		game.Run("click BtnNext\nwait 1");
		Assert.True(DalneroClass_GameData_.hasPassTutorial[(int)TurtorialType.FirstCity]);

		game.Start().Run(Route.Home + "\nclick btCareer\nwait 1");
		Assert.NotEqual(TurtorialType.FirstCity, DalneroClass_TurtorialController.instance.CurTurtorialType);
		Assert.True(Route.Enabled("level1"));
		Assert.True(Route.Enabled("btBack"));
		Assert.DoesNotContain("Exception", game.All);
	}

	// The list is a scene object switched on and off: each way back to it must show it again, and a
	// locked level stays unpickable, so NEXT keeps the open one.
	[Fact]
	public void CareerListShowsAgainOnEveryVisitAndALockedLevelCantBePicked()
	{
		var game = new Session();
		game.Run(Route.Career + "\nclick BtnNext\nwait 1");
		game.Start().Run(Route.Home + "\nclick btCareer\nwait 1\nclick btBack\nwait 1\nclick btCareer\nwait 1"
			+ "\nclick btAchievement\nwait 1");
		Assert.Null(DalneroClass_CareerMode_Menu.instance);
		game.Run("click btBack\nwait 1");
		Assert.NotNull(DalneroClass_CareerMode_Menu.instance);
		Assert.True(Route.Shown("level1/PosName"));

		Assert.Contains("level2 is disabled", game.Run("click level2"));
		game.Run("click BtnNext\nwait 1");
		Assert.Equal(1, DalneroClass_WholeData.CurLevel.levelID);
		Assert.DoesNotContain("Exception", game.All);
	}

	// DalneroClass_TrackData holds five tracks while the lists name nine: the buttons past five do
	// nothing, and NEXT takes only a track the scroll holds, however far it is dragged.
	[Fact]
	public void QuickRaceTrackIdsStayWithinTheFiveTracks()
	{
		Session game = Route.BikeOne();
		game.Run("click btBack\nwait 1\nclick btBack\nwait 1\nclick btQuickGame\nwait 1");
		Assert.Contains("dalneroVib_TrackBtn[5] does nothing", game.Run("click dalneroVib_TrackBtn[5]"));
		Assert.Contains("dalneroVib_TrackBtn[8] does nothing", game.Run("click dalneroVib_TrackBtn[8]"));

		game.Run("move scrollPlane -600 0 0\nwait 1\nmove scrollPlane -3000 0 0\nwait 1");
		Assert.Equal(4, DalneroClass_QuickStartMenu.instance.dalneroVib_myscrollview_cs.curPickItem);
		Assert.Contains("scene: Racing", game.Run("click NextBtn\nwait 3"));
		Assert.Equal(4, DalneroClass_WholeData.CurTrack_Id);
		Assert.DoesNotContain("Exception", game.All);
	}
}
