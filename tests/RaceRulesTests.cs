/*
 * Drives whole races through a scripted session and checks the race rules against the live game
 * state. Race.Start picks a career level and can seed the save first, Go begins the race, and Run
 * feeds newline-separated commands such as trigger, wait, press, click, key, crash and ride,
 * returning their output text. The whole session log is kept in game.All. Shared static data such
 * as DalneroClass_WholeData and DalneroClass_GameData_ is read directly, so each assertion depends
 * on the commands run before it. Every test ends by checking that no "Exception" text appeared in
 * the log.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// Race rules, pause and results. Career levels 1 (normal, 2 laps), 2 (knock-out every 25 s),
// 4 (time trial, 1 lap), and a quick race.
public class RaceRulesTests
{
	[Fact]
	public void HalfWayThenTheFinishCountsALapAndTheLevelsLapsCompleteTheRace()
	{
		var game = Race.Start().Go();
		// A lap needs the HalfWay gate before the Terminal gate. Level 1 has two laps, so only the
		// second pair completes the race.
		game.Run("trigger playerMoto HalfWay\ntrigger playerMoto Terminal");
		Assert.Equal(1, Race.Player.hasPassedLaps);
		Assert.False(Race.Manager.hasComplete);
		game.Run("trigger playerMoto HalfWay\ntrigger playerMoto Terminal");
		Assert.Equal(2, Race.Player.hasPassedLaps);
		Assert.True(Race.Manager.hasComplete);
		Assert.Equal(GameState.Complete, DalneroClass_WholeData.GameState_);
		Assert.False(Race.Shown("btAddSpeed"));
		Assert.DoesNotContain("Exception", game.All);
	}

	[Fact]
	public void KnockOutTakesOutTheLastRiderEachPeriodUntilOneIsLeft()
	{
		var game = Race.Start(2).Go();
		Assert.Equal(PlayMethod.KnockOut, DalneroClass_WholeData.Cur_PlayMethod);
		Assert.Equal(25f, Race.Manager.knockOutTime);
		// Moving ahead to waypoint 3 keeps the player from being last. Without it the player is
		// the one knocked out, as KnockOutPutsThePlayerOutWhenLastAndThatIsAFail shows.
		game.MoveTo("playerMoto", Race.Player.mWayPoints[3]);
		game.Run("wait 0.5");
		for (int n = 1; n <= 5; n++)
		{
			// A snapshot taken before each period lets the newly knocked-out index be found as the
			// one that flipped from false to true.
			bool[] before = Race.Manager.hasKnockOut.ToArray();
			// Waiting 24 s and then 1 s brackets the 25 s boundary: the count is still n-1 before
			// it and exactly one higher after it.
			game.Run("wait 24");
			Assert.Equal(n - 1, Race.Manager.hasKnockOut.Count(k => k));
			game.Run("wait 1");
			// Single throws unless exactly one rider went out in this period. With six riders,
			// five knock-outs leave one, which is why only n == 5 completes the race.
			int i = Enumerable.Range(0, 6).Single(r => Race.Manager.hasKnockOut[r] && !before[r]);
			Assert.NotEqual(Race.Manager.playerLoadID, i);
			Assert.False(DalneroClass_GameSceneLoader.AiMoto[i].activeSelf);
			Assert.Equal(DalneroClass_GameSceneLoader.AiMotoInfo[i].name + " OUT", Race.Text("lbOutFlag"));
			Assert.Equal(n == 5, Race.Manager.hasComplete);
		}
		Assert.False(Race.Manager.isFailed);
		Assert.DoesNotContain("Exception", game.All);
	}

	[Fact]
	public void TimeTrialClockRunsDownAFlagAddsTimeAndTheLapCompletesIt()
	{
		var game = Race.Start(4).Go();
		DalneroClass_GameManager gm = Race.Manager;
		DalneroClass_TimeFlagTrack_ flags = DalneroClass_TimeFlagTrack_.instance;
		// The expected starting clock is the base reward, plus the extra for flag count 0, plus
		// the difficulty extra (difficulty is 1-based, hence the - 1), plus the bike value at its
		// level. For example, 20 + 5 + 3 + 2 gives 30 s.
		float allowance = gm.timeRewardInTimeTrail + gm.timeExtraAddAtCount[0] + gm.timeExtraAddWithDifficult[gm.difficulty - 1]
			+ DalneroClass_MotoData.GetCurMotoValue(0, 1, DalneroClass_GameData_.motoLevel[0]);
		Assert.True(gm.timeRewardInTimeTrail > 0);
		// The 0.1 s tolerance allows for the time that runs before the first read.
		Assert.InRange(allowance - gm.timeTrailTimeLeft, 0f, 0.1f);
		// Of the four flags, only the first is live at the start.
		Assert.Equal(new[] { true, false, false, false }, flags.TimeFlags_.Select(f => f.activeSelf));
		game.Run("wait 2");
		float left = gm.timeTrailTimeLeft;
		Assert.InRange(allowance - left, 2f, 2.1f);
		// The label shows the clock with one decimal, matching the value that was just read.
		Assert.Equal(left.ToString("0.0"), Race.Text("lbTimeLeft"));

		game.Run("trigger playerMoto TimeFlag");
		// Collecting a flag adds the base reward plus the extra for count 1. With left 28, reward
		// 20 and extra 4, the clock is about 52, and the -0.05 margin covers ticks after the
		// pickup.
		Assert.InRange(gm.timeTrailTimeLeft - (left + gm.timeRewardInTimeTrail + gm.timeExtraAddAtCount[1]), -0.05f, 0f);
		Assert.Equal(new[] { false, true, false, false }, flags.TimeFlags_.Select(f => f.activeSelf));
		// An AI touching a flag does not advance the flag index, which stays at 1.
		game.Run("trigger AIMoto TimeFlag");
		Assert.Equal(1, flags.currentIndex);

		// Level 4 has one lap, so one HalfWay and Terminal pair finishes the time trial.
		game.Run("trigger playerMoto HalfWay\ntrigger playerMoto Terminal");
		Assert.True(gm.hasComplete);
		Assert.False(gm.isFailed);
		Assert.DoesNotContain("Exception", game.All);
	}

	[Fact]
	public void AHardContactCrashesTheBikeTheScreenGoesBlackAndTheBikeRidesOnFromTheTrack()
	{
		var game = Race.Start().Go();
		DalneroClass_MotoController_ bike = Race.Player;
		Transform rider = bike.GetComponent<DalneroClass_MotoManager_>().playerCtrl_.transform;
		Vector3 seat = rider.localPosition;
		// Pressing the speed button first gives the bike motion, and a -20 impact along z counts
		// as a hard contact.
		game.Run("press btAddSpeed\ncrash playerMoto 0 0 -20");
		Assert.True(bike.isCrash);
		Assert.False(bike.enabled);
		Assert.False(rider.animation.enabled);
		// The rider is laid on its side at 90° about z, compared to one decimal place.
		Assert.Equal(90f, rider.localEulerAngles.z, 1);
		Assert.Equal(0f, DalneroClass_PlayMenu.dalneroVib_RatioSpeed);
		// The black screen follows only after a delay: it is off at once, on by 1.1 s, and off
		// again by 2.1 s, once the bike is back.
		Assert.False(Race.Shown("blackScreen"));
		game.Run("wait 1.1");
		Assert.True(Race.Shown("blackScreen"));
		game.Run("wait 1");
		Assert.False(bike.isCrash);
		Assert.True(bike.enabled);
		Assert.False(Race.Shown("blackScreen"));
		Assert.Equal(seat, rider.localPosition);
		// Back on the track: on the waypoint line, between the waypoints it was riding from and to.
		Vector3 from = bike.mWayPoints[bike.previousTargetCursor], to = bike.mWayPoints[bike.currentTargetCursor], at = bike.transform.position;
		// The bike is placed 0.4 above the waypoint it came from. The x and z checks allow 0.01
		// beyond the box spanned by the two waypoints.
		Assert.Equal(from.y + 0.4f, at.y, 3);
		Assert.InRange(at.x, Mathf.Min(from.x, to.x) - 0.01f, Mathf.Max(from.x, to.x) + 0.01f);
		Assert.InRange(at.z, Mathf.Min(from.z, to.z) - 0.01f, Mathf.Max(from.z, to.z) + 0.01f);
		game.Run("press btAddSpeed\nwait 0.1");
		// After the respawn the controller takes input again, so the speed button gives full
		// acceleration.
		Assert.Equal(1f, bike.accel);
		Assert.DoesNotContain("Exception", game.All);
	}

	[Fact]
	public void BrakingAtSpeedOnTheGroundLaysASkidMarkUntilTheBrakeIsReleased()
	{
		var game = Race.Start().Go();
		DalneroClass_BrakeStria marks = DalneroClass_BrakeStria.instance;
		game.Run("ride playerMoto 60\npress btReduceSpeed\nwait 0.5");
		Assert.True(marks.hasInitMesh);
		// Half a second of braking at speed 60 lays between 10 and 20 sections.
		Assert.InRange(marks.markSectionCount, 10, 20);
		Mesh mesh = marks.transform.GetChild(0).GetComponent<MeshFilter>().mesh;
		// Each section adds two vertices, and each pair of neighbouring sections forms a quad of
		// two triangles. For example, 12 sections give 24 vertices and 11 × 6 = 66 indices.
		Assert.Equal(marks.markSectionCount * 2, mesh.vertices.Length);
		Assert.Equal((marks.markSectionCount - 1) * 6, mesh.triangles.Length);
		game.Run("release btReduceSpeed\nwait 0.2");
		// Releasing the brake ends the current mark, but its mesh keeps the vertices already laid.
		Assert.False(marks.hasInitMesh);
		Assert.Equal(marks.markSectionCount * 2, mesh.vertices.Length);
		game.Run("press btReduceSpeed\nwait 0.2");
		// Braking again starts a new mark as a second child instead of extending the first.
		Assert.Equal(2, marks.transform.childCount);
		// Sand under the wheels plays the sand sound.
		game.Run("release btReduceSpeed\nride playerMoto 60 Sand\nwait 0.1");
		Assert.True(DalneroClass_AudioManager.instance.VoiceResources[(int)AudioType.Shatu].isPlaying);
		Assert.DoesNotContain("Exception", game.All);
	}

	[Fact]
	public void TheBackKeyPausesResumeGoesOnRestartCountsDownAgainAndMenuLeaves()
	{
		var game = Race.Start().Go();
		// After one lap the race is still running when the back key pauses it.
		game.Run("trigger playerMoto HalfWay\ntrigger playerMoto Terminal\nwait 1\nkey escape");
		Assert.Equal(0f, Time.timeScale);
		Assert.True(Race.Shown("UIPause(Clone)"));
		Assert.False(Race.Shown("PlayMenu"));
		game.Run("click btResume");
		Assert.Equal(1f, Time.timeScale);
		Assert.True(Race.Shown("PlayMenu"));
		game.Run("wait 0.02");
		// Within a frame of resuming, the pause menu's instance is gone.
		Assert.Null(DalneroClass_PauseMenu.instance);

		string restart = game.Run("key escape\nclick btReset");
		Assert.Contains("platform: event retry level 1", restart);
		Assert.False(Race.Manager.startRace);
		Assert.Equal(0, Race.Player.hasPassedLaps);
		// A restart resets the laps and the start flag and shows the countdown from "3", and the
		// race starts after about 3 s.
		Assert.Equal("3", Race.Text("lbStartTime"));
		game.Run("wait 3.1");
		Assert.True(Race.Manager.startRace);

		game.Run("key escape\nclick btMenu\nwait 3");
		Assert.Contains("scene: MainMenu", game.All);
		Assert.True(Race.Shown("CareerModeMenuObj"));
		Assert.DoesNotContain("Exception", game.All);
	}

	[Fact]
	public void ResultsShowRankTopThreeRewardCupAndUnlockAndSaveThemThenRetryOrNext()
	{
		// The save hook seeds two completed races, 9000 earnings and a length of 10 before the
		// race, so the totals checked after it include this race.
		var game = Race.Start(save: () => { DalneroClass_GameData_.setCompleteRaceNum(2); DalneroClass_GameData_.setRaceGetMoney(9000); DalneroClass_GameData_.setGame_Length(10); }).Go();
		game.MoveTo("playerMoto", Race.Player.mWayPoints[3]);
		game.Run("ride playerMoto 60\nwait 1\ntrigger playerMoto HalfWay\ntrigger playerMoto Terminal\ntrigger playerMoto HalfWay\ntrigger playerMoto Terminal\nwait 2.9");
		// At 2.9 s after the finish the results screen is not up yet.
		Assert.DoesNotContain("UIComplete", game.Run("screen"));
		// The numbers as they stand when the count-up ends, which is when the rate prompt opens.
		for (int i = 0; i < 100 && DalneroClass_RateMenu.instance == null; i++) game.Run("wait 0.02");
		// The product is truncated before doubling. For example, a ratio of 0.3333 gives
		// (int)166.65 = 166, so the reward is 332.
		int reward = 2 * (int)(500 * DalneroClass_WholeData.rewardWithRankRatio[0]);
		Assert.Equal("1st", Race.Text("currentPlayerRank"));
		Assert.True(Race.Shown("goldCup"));
		Assert.False(Race.Shown("loseIcon"));
		Assert.Equal("Rider1", Race.Text("first/name"));
		// The first row belongs to the player, whose name comes from the profile and who has no
		// flag.
		Assert.False(Race.Shown("first/flag"));
		for (int rank = 2; rank <= 3; rank++)
		{
			string row = rank == 2 ? "second" : "third";
			// The AI at indices 0 to 4 holding ranks 2 and 3 fill the second and third rows.
			int ai = Enumerable.Range(0, 5).First(i => Race.Manager.getMotoRank(i) == rank);
			Assert.Equal(DalneroClass_GameSceneLoader.AiMotoInfo[ai].name, Race.Text(row + "/name"));
			Assert.Equal(DalneroClass_BikerData.countryFlagName[DalneroClass_GameSceneLoader.AiMotoInfo[ai].countryID],
				HostCommands.Find(row + "/flag").GetComponent<UITexture>().mainTexture.name);
			// Scores are shown as hours:minutes:seconds and must stay under ten minutes.
			Assert.Matches("^00:0[0-9]:[0-5][0-9]$", Race.Text(row + "/score"));
		}
		Assert.Equal(reward.ToString(), Race.Text("rewardMoney"));
		// The player started with 10000, and the shown balance adds this race's reward.
		Assert.Equal((10000 + reward).ToString(), Race.Text("moneyValue"));
		Assert.Equal(Race.Player.distance.ToString("0") + "m", Race.Text("distanceValue"));
		Assert.True(Race.Player.distance > 10);
		Assert.Equal("00:00:01", Race.Text("timeValue"));
		Assert.Equal("Dubai", Race.Text("trackName"));

		// Retry (after the rate prompt's answer) takes the same level back to the garage.
		game.Run("click btNo\nclick btRetry\nwait 3");
		Assert.True(Race.Shown("UISelecteMoto(Clone)/btStart"));
		Assert.Equal(1, DalneroClass_WholeData.CurLevel.levelID);

		// Saved: money, the cup and rank, level 2 open, and the race, time and earnings achievement steps.
		game.Start().Run("wait 3");
		Assert.Equal(10000 + reward, DalneroClass_GameData_.currentMoney);
		Assert.Equal(1, DalneroClass_GameData_.goldCupNum);
		Assert.Equal(1, DalneroClass_GameData_.levelRank[0]);
		Assert.True(DalneroClass_GameData_.isLevelUnlock[1]);
		// The two seeded races plus this one make three.
		Assert.Equal(3, DalneroClass_GameData_.completeRaceNum);
		Assert.Equal(0, DalneroClass_GameData_.canGetAchievementIndex[2]);
		Assert.Equal(0, DalneroClass_GameData_.canGetAchievementIndex[3]);
		Assert.Equal(0, DalneroClass_GameData_.canGetAchievementIndex[4]);
		Assert.DoesNotContain("Exception", game.All);
	}

	[Fact]
	public void TheResultsAskForARatingWhoseButtonsRateOrCloseThenNextGoesToTheCareerList()
	{
		var game = Race.Start().Go();
		// At 4.4 s the results are up but the prompt has not opened, and Retry is already
		// disabled.
		game.Run("trigger playerMoto HalfWay\ntrigger playerMoto Terminal\ntrigger playerMoto HalfWay\ntrigger playerMoto Terminal\nwait 4.4");
		Assert.False(HostCommands.Find("btRetry").GetComponent<UIButton>().isEnabled);
		Assert.Null(DalneroClass_RateMenu.instance);
		game.Run("wait 0.2");
		Assert.True(Race.Shown("UIRate(Clone)"));
		Assert.True(DalneroClass_GameData_.hasRate);
		// While the prompt is open, the results buttons refuse clicks.
		Assert.Contains("btNextRace is disabled", game.Run("click btNextRace"));
		// btYes sends a rating through the platform and closes the prompt, which enables the
		// results buttons again.
		Assert.Contains("platform: rating", game.Run("click btYes\nwait 0.02"));
		Assert.Null(DalneroClass_RateMenu.instance);
		Assert.True(HostCommands.Find("btRetry").GetComponent<UIButton>().isEnabled);
		game.Run("click btNextRace\nwait 3");
		Assert.True(Race.Shown("CareerModeMenuObj"));
		Assert.DoesNotContain("Exception", game.All);
	}

	// ---- the rules and branches these jobs rest on ----

	[Fact]
	public void ALapCountsOnlyAfterTheHalfWayGateAndAnAIsFinishFreezesItsTime()
	{
		var game = Race.Start().Go();
		// A Terminal before any HalfWay does not count, and a second HalfWay does not count twice.
		game.Run("trigger playerMoto Terminal\ntrigger playerMoto HalfWay\ntrigger playerMoto HalfWay");
		Assert.Equal(0, Race.Player.hasPassedLaps);
		// The first Terminal uses up the HalfWay, so the second one adds nothing.
		game.Run("trigger playerMoto Terminal\ntrigger playerMoto Terminal");
		Assert.Equal(1, Race.Player.hasPassedLaps);

		DalneroClass_MotoController_ ai = Race.Manager.motoCtrl[0];
		game.Run("trigger AIMoto HalfWay\ntrigger AIMoto Terminal\ntrigger AIMoto HalfWay\ntrigger AIMoto Terminal");
		Assert.True(ai.hasCompleteRace);
		float time = ai.hasPassedTime;
		game.Run("wait 1");
		// Once an AI finishes, its time stops, and an AI finishing does not end the race.
		Assert.Equal(time, ai.hasPassedTime);
		Assert.False(Race.Manager.hasComplete);
		Assert.DoesNotContain("Exception", game.All);
	}

	[Fact]
	public void KnockOutPutsThePlayerOutWhenLastAndThatIsAFail()
	{
		var game = Race.Start(2).Go();
		game.Run("wait 24.5");
		// Without moving ahead, the player is last of six at 24.5 s, so the knock-out at 25 s
		// takes the player out.
		Assert.Equal(6, Race.Manager.getMotoRank(Race.Manager.playerLoadID));
		Assert.False(Race.Manager.hasComplete);
		game.Run("wait 1");
		Assert.Equal("You OUT", Race.Text("lbOutFlag"));
		Assert.True(Race.Manager.isFailed);
		Assert.True(Race.Manager.hasComplete);
		// The lose icon appears on the results, and the level after this one stays locked.
		game.Run("wait 3.1");
		Assert.True(Race.Shown("loseIcon"));
		Assert.False(DalneroClass_GameData_.isLevelUnlock[2]);
		Assert.DoesNotContain("Exception", game.All);
	}

	[Fact]
	public void TheTimeTrialClockAtZeroFailsTheRace()
	{
		var game = Race.Start(4).Go();
		float left = Race.Manager.timeTrailTimeLeft;
		// Waits the whole seconds of the clock minus one. For example, 47.8 gives a wait of 46 and
		// leaves about 1.8 s, so 2 more seconds run past zero.
		game.Run("wait " + (int)(left - 1));
		Assert.False(Race.Manager.hasComplete);
		game.Run("wait 2");
		Assert.True(Race.Manager.hasComplete);
		Assert.True(Race.Manager.isFailed);
		// The clock stops at zero and does not go below it.
		Assert.Equal(0f, Race.Manager.timeTrailTimeLeft);
		Assert.DoesNotContain("Exception", game.All);
	}

	[Fact]
	public void NeitherASoftContactNorOneBeforeTheStartCrashes()
	{
		var game = Race.Start();
		// During the countdown, before Go, even a hard contact does not crash the bike.
		game.Run("wait 1.5\ncrash playerMoto 0 0 -20");
		Assert.False(Race.Manager.startRace);
		Assert.False(Race.Player.isCrash);
		// Impacts of -5 along z and (3, 0, -5), whose length is about 5.83, stay soft. The -8.5
		// hit then crashes.
		game.Go().Run("crash playerMoto 0 0 -5\ncrash playerMoto 3 0 -5");
		Assert.False(Race.Player.isCrash);
		Assert.True(Race.Player.enabled);
		game.Run("crash playerMoto 0 0 -8.5");
		Assert.True(Race.Player.isCrash);
		Assert.DoesNotContain("Exception", game.All);
	}

	[Fact]
	public void PauseStopsTheRaceClocksUntilTheBackKeyResumes()
	{
		var game = Race.Start(2).Go();
		game.MoveTo("playerMoto", Race.Player.mWayPoints[3]);
		game.Run("wait 20\nkey escape");
		// The values are read after 20 s of racing while paused, and 30 s of paused time must
		// leave them unchanged.
		float left = Race.Manager.knockOutLeftTime, level = Race.Manager.levelTime;
		game.Run("wait 30");
		Assert.Equal(left, Race.Manager.knockOutLeftTime);
		Assert.Equal(level, Race.Manager.levelTime);
		Assert.DoesNotContain(true, Race.Manager.hasKnockOut);
		// Another 5.5 s of play after resuming brings race time to 25.5 s, past the 25 s period,
		// so exactly one rider is out.
		game.Run("key escape\nwait 5.5");
		Assert.Equal(1f, Time.timeScale);
		Assert.Single(Race.Manager.hasKnockOut, k => k);
		Assert.DoesNotContain("Exception", game.All);
	}

	[Fact]
	public void ARestartRightAfterTheStartShowsTheWholeCountdown()
	{
		var game = Race.Start().Go();
		// A restart just after the start must still show the full count from "3" after 0.9 s.
		game.Run("key escape\nclick btReset\nwait 0.9");
		Assert.Equal("3", Race.Text("lbStartTime"));
		Assert.True(Race.Shown("lbStartTime"));
		Assert.DoesNotContain("Exception", game.All);
	}

	[Fact]
	public void AQuickRacePaysNoRewardAndNextReturnsToTheTrackList()
	{
		var game = new Session();
		// A new session creates the profile Rider1.
		game.Run("wait 3\ntype inputField Rider1\nclick btCreate");
		DalneroClass_GameData_.isMotoBuy[1] = true;
		// Bike 1 is marked as bought and the home page controls are re-enabled before the quick
		// game is chosen.
		DalneroClass_HomePageMenu.instance.enableControl();
		game.Run("click btQuickGame\nclick dalneroVib_TrackBtn[2]\nwait 0.5");
		game.Go();
		Assert.Equal(RaceType.Quick, DalneroClass_WholeData.Cur_RaceType);
		// A quick race runs a single lap.
		Assert.Equal("LAP 1/1", Race.Text("lbLaps"));
		game.MoveTo("playerMoto", Race.Player.mWayPoints[3]);
		game.Run("trigger playerMoto HalfWay\ntrigger playerMoto Terminal\nwait 4.6");
		Assert.Equal("1st", Race.Text("currentPlayerRank"));
		// A quick race shows no reward, and the balance stays at the starting 10000.
		Assert.False(Race.Shown("rewardMoneyObj"));
		Assert.Equal(10000, DalneroClass_GameData_.currentMoney);
		game.Run("click btNo\nclick btNextRace\nwait 3");
		// In a quick race, Next returns to the quick-start track list and not to the career list.
		Assert.True(Race.Shown("UIQuickStart(Clone)"));
		Assert.DoesNotContain("Exception", game.All);
	}
}
