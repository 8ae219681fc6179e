using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

// Reaching a race through the host, shared by the race tests.
static class Race
{
	// A fresh save named Rider1 takes career level `level` (unlocked on the save, with the first-level hint passed,
	// for levels past 1) from the career list through the garage's Start; returns in the Racing scene while the
	// loading screen still runs, before the countdown.
	public static Session Start(int level = 1, Action save = null)
	{
		var game = new Session();
		game.Run("wait 3\ntype inputField Rider1\nclick btCreate");
		if (level > 1)
		{
			DalneroClass_GameData_.setIs_Level_Unlock(level, true);
			DalneroClass_GameData_.setHas_Pass_Tutorial((int)TurtorialType.FirstCity, true);
		}
		save?.Invoke();
		game.Run("click btCareer\n" + (level > 1 ? "click level" + level + "\n" : "") + "click BtnNext\nclick btStart\nwait 0.5");
		return game;
	}

	// Past the countdown; a tap on the throttle ends the first race's throttle hint.
	public static Session Go(this Session game)
	{
		game.Run("wait 4.5\npress btAddSpeed\nrelease btAddSpeed");
		return game;
	}

	public static DalneroClass_GameManager Manager { get { return DalneroClass_GameManager.instance; } }
	public static DalneroClass_MotoController_ Player { get { return Manager.playerMoto; } }
	public static string Text(string name) { return HostCommands.Find(name).GetComponent<UILabel>().text; }
	public static bool Shown(string name) { return HostCommands.Find(name).activeInHierarchy; }

	// `move OBJECT` onto a point, e.g. a waypoint ahead of the grid.
	public static string MoveTo(this Session game, string name, Vector3 p)
	{
		return game.Run(string.Format(CultureInfo.InvariantCulture, "move {0} {1} {2} {3}\nwait 0.04", name, p.x, p.y, p.z));
	}
}

// Loading screen, race set-up and riding.
public class RaceTests
{
	[Fact]
	public void TheGaragesStartShowsTheTracksPictureAndGoalThenLoadsTheRace()
	{
		var game = new Session();
		game.Run("wait 3\ntype inputField Rider1\nclick btCreate\nclick btCareer\nclick BtnNext\nclick btStart\nwait 0.02");
		Assert.Contains("scene: Loading", game.All);
		Assert.Equal("Obtain Top 3 to unlock the next level", Race.Text("description"));
		Assert.Equal("agt", HostCommands.Find("currentTrack").GetComponent<UITexture>().mainTexture.name);
		game.Run("wait 0.5");
		Assert.Contains("scene: Racing", game.All);
		Assert.NotNull(Race.Manager);
		Assert.DoesNotContain("Exception", game.All);
	}

	[Fact]
	public void TheRaceSetsUpTrackRidersGridMinimapAndCameras()
	{
		var game = Race.Start();
		TrackInfo track = DalneroClass_TrackData.All_Track[0];
		Assert.Equal("SpeedwayForAGT(Clone)", DalneroClass_GameSceneLoader.CurrentTrackObj.name);
		GameObject[] bikes = DalneroClass_GameSceneLoader.AiMoto;
		for (int i = 0; i < 6; i++)
		{
			Assert.Equal(i < 5 ? "AIMoto" : "playerMoto", bikes[i].name);
			Assert.Equal(i < 5, bikes[i].GetComponent<DalneroClass_MotoController_>().isAI);
			Assert.Equal(track.motoPos[i], bikes[i].transform.position);
			Assert.Same(bikes[i].GetComponent<DalneroClass_MotoController_>(), Race.Manager.motoCtrl[i]);
		}
		DalneroClass_AIInfo[] info = DalneroClass_GameSceneLoader.AiMotoInfo;
		Assert.Equal(5, info.Take(5).Select(r => r.name).Distinct().Count());
		Assert.All(info.Take(5), r => Assert.Contains(r.name, DalneroClass_BikerData.aiNameList));
		Assert.All(info.Take(5), r => Assert.Equal(DalneroClass_BikerData.countryName[r.countryID], r.country));
		Assert.Equal("Rider1", info[5].name);

		// The minimap maps the track onto the map (400 m of track to 1 unit): the player's marker follows him.
		Transform marker = Race.Manager.miniPoint[5];
		Vector3 before = marker.position, start = bikes[5].transform.position;
		game.MoveTo("playerMoto", start + new Vector3(400, 0, 0));
		Assert.Equal(before.x + 1, marker.position.x, 3);
		Assert.Equal(before.z, marker.position.z, 3);

		Assert.Same(bikes[5].transform, Camera.main.GetComponent<DalneroClass_SmoothFollow>().target_Follow);
		Assert.Equal(track.uiCameraPos, Race.Manager.uiCamera.position);
		Assert.DoesNotContain("Exception", game.All);
	}

	[Fact]
	public void TheCountdownShowsThreeTwoOneThenStartsTheRaceAndOpensTheControls()
	{
		var game = Race.Start();
		var seen = new System.Collections.Generic.List<string>();
		for (int i = 0; i < 10 && !Race.Manager.startRace; i++)
		{
			game.Run("wait 0.5");
			if (Race.Shown("lbStartTime") && !seen.Contains(Race.Text("lbStartTime"))) seen.Add(Race.Text("lbStartTime"));
			if (!Race.Manager.startRace) Assert.Contains("btReduceSpeed is disabled", game.Run("press btReduceSpeed"));
		}
		Assert.Equal(new[] { "3", "2", "1", "GO" }, seen);
		Assert.True(Race.Manager.startRace);
		Assert.Equal(GameState.Play, DalneroClass_WholeData.GameState_);
		game.Run("press btAddSpeed\nrelease btAddSpeed\nwait 0.6");
		Assert.False(Race.Shown("lbStartTime"));
		Assert.True(HostCommands.Find("btReduceSpeed").GetComponent<UIButton>().isEnabled);
		Assert.DoesNotContain("Exception", game.All);
	}

	[Fact]
	public void ThrottleBrakeTiltAndOnScreenSteeringReachTheBikeAndTheThrottleHintEndsOnItsTap()
	{
		var game = Race.Start(save: () => DalneroClass_WholeData.IsGravity = false);
		UILabel gas = HostCommands.Find("btAddSpeed/label").GetComponent<UILabel>();
		int depth = gas.depth;
		game.Run("wait 4.5");
		// The throttle hint stops time until the throttle is tapped.
		Assert.Equal(0f, Time.timeScale);
		Assert.True(DalneroClass_TurtorialController.instance.isInTurtorial);
		game.Run("press btAddSpeed\nwait 0.1");
		Assert.Equal(1f, Time.timeScale);
		Assert.False(DalneroClass_TurtorialController.instance.isInTurtorial);
		Assert.Equal(depth, gas.depth);   // the hint's raise is taken back
		DalneroClass_MotoController_ bike = Race.Player;
		Assert.Equal(1f, bike.accel);
		Assert.False(bike.brake);
		// At the top speed the engine's torque is cut.
		game.Run("ride playerMoto 250\nwait 0.1");
		Assert.All(HostCommands.Find("playerMoto").GetComponentsInChildren<WheelCollider>(), w => Assert.Equal(0f, w.motorTorque));

		game.Run("press btReduceSpeed\nwait 0.1");
		Assert.Equal(1f, bike.accel);
		Assert.True(bike.brake);
		game.Run("ride playerMoto 60\nrelease btAddSpeed\nwait 0.1");
		Assert.Equal(-1f, bike.accel);
		Assert.True(bike.brake);

		// Gravity control off: the on-screen buttons steer.
		game.Run("release btReduceSpeed\npress btLeft\nwait 0.1");
		Assert.Equal(-1f, bike.steer, 3);
		Assert.Equal(0f, bike.accel);
		game.Run("release btLeft\npress btRight\nwait 0.1");
		Assert.Equal(1f, bike.steer, 3);
		game.Run("release btRight\nwait 0.1");
		Assert.Equal(0f, bike.steer, 3);

		// Gravity control on: the tilt steers.
		DalneroClass_WholeData.IsGravity = true;
		game.Run("tilt 0.5\nwait 0.1");
		Assert.Equal(Race.Manager.gravityControlCurve.Evaluate(0.7f), bike.steer, 3);
		Assert.True(bike.steer > 0);
		game.Run("tilt -0.5\nwait 0.1");
		Assert.True(bike.steer < 0);
		Assert.DoesNotContain("Exception", game.All);
	}

	[Fact]
	public void HeadingForABendTooFastStopsTimeUntilTheBrakeIsPressedOncePerSave()
	{
		var game = Race.Start().Go();
		const string fast = "move playerMoto -68.50 -2.40 122.05\nride playerMoto 200\nwait 0.5";
		game.Run(fast);
		Assert.Equal(0f, Time.timeScale);
		Assert.False(HostCommands.Find("btAddSpeed").GetComponent<UIButton>().isEnabled);
		Assert.True(HostCommands.Find("btReduceSpeed").GetComponent<UIButton>().isEnabled);
		game.Run("press btReduceSpeed\nwait 0.5");
		Assert.Equal(1f, Time.timeScale);
		Assert.True(HostCommands.Find("btAddSpeed").GetComponent<UIButton>().isEnabled);

		// The retried race on the same save does not show it again.
		game.Run("release btReduceSpeed\nkey escape\nclick btReset\nwait 6\n" + fast);
		Assert.Equal(1f, Time.timeScale);
		Assert.False(DalneroClass_TurtorialController.instance.isInTurtorial);
		Assert.DoesNotContain("Exception", game.All);
	}

	[Fact]
	public void EachAIRiderSteersForItsLaneAndTheHUDShowsRankAndLaps()
	{
		var game = Race.Start().Go();
		TrackInfo track = DalneroClass_TrackData.All_Track[0];
		for (int i = 0; i < 5; i++)
		{
			DalneroClass_MotoController_ bike = Race.Manager.motoCtrl[i];
			DalneroClass_AIManager ai = bike.GetComponent<DalneroClass_AIManager>();
			Assert.Equal(track.curRoad[i], ai.curRoad);
			Assert.Equal(1f, bike.accel);
			Assert.Equal(ai.steerIndex, bike.steer);
			Assert.False(bike.brake);
		}
		// The first AI rides the left lane: set beside its next left waypoint, it steers towards it.
		DalneroClass_MotoController_ first = Race.Manager.motoCtrl[0];
		Vector3 target = first.lWayPoints[first.currentTargetCursor];
		game.MoveTo("AIMoto", target + new Vector3(40, 0, -30));
		Assert.Equal(-1f, first.steer);
		game.MoveTo("AIMoto", target + new Vector3(-40, 0, -30));
		Assert.Equal(1f, first.steer);
		// Far over its top speed it brakes.
		game.Run("ride AIMoto 250\nwait 0.1");
		Assert.True(first.brake);

		Assert.Equal("6th/6", Race.Text("lbRank"));
		Assert.Equal("LAP 1/2", Race.Text("lbLaps"));
		// Ahead of the four riders that share its count of passed points, the player is second.
		game.MoveTo("playerMoto", new Vector3(-108, -2.4f, -129));
		Assert.Equal("2nd/6", Race.Text("lbRank"));
		game.MoveTo("playerMoto", Race.Player.mWayPoints[3]);
		Assert.Equal("1st/6", Race.Text("lbRank"));
		game.Run("trigger playerMoto HalfWay\ntrigger playerMoto Terminal");
		Assert.Equal("LAP 2/2", Race.Text("lbLaps"));
		Assert.DoesNotContain("Exception", game.All);
	}

	[Fact]
	public void CameraImageEffectsSetTheirMaterialValuesEachRenderedFrame()
	{
		var game = Race.Start();
		Camera cam = Camera.main;
		PropertyInfo material = typeof(ImageEffectBase).GetProperty("material", BindingFlags.NonPublic | BindingFlags.Instance);
		Func<ImageEffectBase, Material> mat = e => (Material)material.GetValue(e);
		var edge = cam.GetComponent<EdgeDetectEffect>();
		var gray = cam.GetComponent<GrayscaleEffect>();
		var ramp = cam.GetComponent<ColorCorrectionEffect>();
		Assert.Equal(0.04f, mat(edge).GetFloat("_Treshold"), 4);
		Assert.Equal(0.1f, mat(gray).GetFloat("_RampOffset"), 4);
		Assert.Same(gray.textureRamp, mat(gray).GetTexture("_RampTex"));
		Assert.Same(ramp.textureRamp, mat(ramp).GetTexture("_RampTex"));
		edge.threshold = 0.5f;
		gray.rampOffset = 0.3f;
		game.Run("wait 0.02");
		Assert.Equal(0.25f, mat(edge).GetFloat("_Treshold"), 4);
		Assert.Equal(0.3f, mat(gray).GetFloat("_RampOffset"), 4);
		Assert.DoesNotContain("Exception", game.All);
	}
}
