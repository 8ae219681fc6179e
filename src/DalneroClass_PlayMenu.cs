using UnityEngine;
using UnityEngine.Serialization;

/// <summary>
/// The race HUD and the player's input. Throttle and brake are held on their buttons; steering comes
/// from the tilt (GravityManager) or, with gravity control off, from the held left and right buttons.
/// The inputs are statics read by the player's MotoManager_ and by the camera roll.
/// </summary>
public class DalneroClass_PlayMenu : MonoBehaviour
{
	public static DalneroClass_PlayMenu instance;

	/// <summary>
	/// Steering, -1 full left to 1 full right.
	/// </summary>
	[FormerlySerializedAs("direRatio")]
	public static float dalneroVib_direRatio;
	/// <summary>
	/// Throttle: 1 while the throttle is held, -1 while only the brake is held (brakes, then reverses).
	/// </summary>
	[FormerlySerializedAs("ratioSpeed")]
	public static float dalneroVib_RatioSpeed;
	/// <summary>
	/// Both buttons held: the rear wheel is braked under throttle.
	/// </summary>
	public static bool isHasBrake;
	/// <summary>
	/// The brake button is held.
	/// </summary>
	[HideInInspector]
	[FormerlySerializedAs("isReduceSpeed")]
	public bool dalneroVib_isReducedSpeed;

	[FormerlySerializedAs("btAddSpeed")]
	public UIButton dalneroVib_AddSpeedBtn;
	[FormerlySerializedAs("btReduceSpeed")]
	public UIButton dalneroVib_ReduceSpeedBtn;
	[FormerlySerializedAs("btLeft")]
	public UIButton dalneroVib_LeftBtn;
	[FormerlySerializedAs("btRight")]
	public UIButton dalneroVib_RightBtn;

	[FormerlySerializedAs("lbStartTime")]
	public UILabel dalneroVib_StartTimeLabel;
	[FormerlySerializedAs("lbRank")]
	public UILabel dalneroVib_RankLabel;
	[FormerlySerializedAs("lbLaps")]
	public UILabel dalneroVib_LapLabel;
	[FormerlySerializedAs("lbTimeLeft")]
	public UILabel dalneroVib_TimeLabel;
	[FormerlySerializedAs("lbOutFlag")]
	public UILabel dalneroVib_OutFlagLabel;
	[FormerlySerializedAs("blackScreen")]
	public GameObject dalneroVib_BlackScreen;

	[FormerlySerializedAs("outFlagTime")]
	public float dalneroVib_OutFlagShowTime = 2.0f;

	private bool hasControl;
	private bool isAddHeld;
	private bool isReduceHeld;
	private float steerHeld;

	void Awake()
	{
		instance = this;
		UIEventListener.Get(dalneroVib_AddSpeedBtn.gameObject).onPress = pressAddSpeed;
		UIEventListener.Get(dalneroVib_ReduceSpeedBtn.gameObject).onPress = pressReduceSpeed;
		UIEventListener.Get(dalneroVib_LeftBtn.gameObject).onPress = pressSteer;
		UIEventListener.Get(dalneroVib_RightBtn.gameObject).onPress = pressSteer;
	}

	void OnDestroy()
	{
		instance = null;
	}

	/// <summary>
	/// Tilt or on-screen steering, and the time label only where the play method has a clock. Laps,
	/// rank and time are read in Update, since GameManager sets the laps after this runs.
	/// </summary>
	public void init()
	{
		dalneroVib_LeftBtn.gameObject.SetActive(!DalneroClass_WholeData.IsGravity);
		dalneroVib_RightBtn.gameObject.SetActive(!DalneroClass_WholeData.IsGravity);
		dalneroVib_LapLabel.gameObject.SetActive(DalneroClass_WholeData.Cur_PlayMethod != PlayMethod.KnockOut);
		dalneroVib_TimeLabel.gameObject.SetActive(DalneroClass_WholeData.Cur_PlayMethod != PlayMethod.Normal);
		dalneroFunc_PlayMenureset();
	}

	public void show()
	{
		gameObject.SetActive(true);
	}

	/// <summary>
	/// Only hides: ControlInPlaygameMenu shows this same HUD again after a pause.
	/// </summary>
	public void hide()
	{
		gameObject.SetActive(false);
	}

	public void MenuEnableControl()
	{
		hasControl = true;
		dalneroVib_AddSpeedBtn.isEnabled = true;
		dalneroVib_ReduceSpeedBtn.isEnabled = true;
		dalneroVib_LeftBtn.isEnabled = true;
		dalneroVib_RightBtn.isEnabled = true;
	}

	/// <summary>
	/// Disables the buttons and drops what they held, since their release may never come.
	/// </summary>
	public void dalneroFunc_PlayMenuRemoveControl()
	{
		hasControl = false;
		dalneroVib_AddSpeedBtn.isEnabled = false;
		dalneroVib_ReduceSpeedBtn.isEnabled = false;
		dalneroVib_LeftBtn.isEnabled = false;
		dalneroVib_RightBtn.isEnabled = false;
		isAddHeld = false;
		isReduceHeld = false;
		steerHeld = 0;
		setSpeedInput();
		dalneroVib_direRatio = 0;
	}

	public void dalneroFunc_PlayMenureset()
	{
		CancelInvoke();
		hideStartTime();
		hideOutFlag();
		setToNormalScreen();
		dalneroFunc_PlayMenuRemoveControl();
	}

	/// <summary>
	/// The countdown; 0 is the start.
	/// </summary>
	public void showStartTime(int time)
	{
		dalneroVib_StartTimeLabel.gameObject.SetActive(true);
		dalneroVib_StartTimeLabel.text = time > 0 ? time.ToString() : "GO";
	}

	public void hideStartTime()
	{
		dalneroVib_StartTimeLabel.gameObject.SetActive(false);
	}

	/// <summary>
	/// Knock-out banner naming the rider who is out.
	/// </summary>
	public void showOutFlag(string name)
	{
		dalneroVib_OutFlagLabel.gameObject.SetActive(true);
		dalneroVib_OutFlagLabel.text = name + " OUT";
		Invoke("hideOutFlag", dalneroVib_OutFlagShowTime);
	}

	void hideOutFlag()
	{
		dalneroVib_OutFlagLabel.gameObject.SetActive(false);
	}

	public void setToBlackScreen()
	{
		dalneroVib_BlackScreen.SetActive(true);
	}

	public void setToNormalScreen()
	{
		dalneroVib_BlackScreen.SetActive(false);
	}

	/// <summary>
	/// A press on either speed button also ends the in-race hint that highlights it.
	/// </summary>
	void pressAddSpeed(GameObject obj, bool isPressed)
	{
		isAddHeld = isPressed;
		setSpeedInput();
		DalneroClass_TurtorialController.instance.onButtonClick();
	}

	void pressReduceSpeed(GameObject obj, bool isPressed)
	{
		isReduceHeld = isPressed;
		setSpeedInput();
		DalneroClass_TurtorialController.instance.onButtonClick();
	}

	void setSpeedInput()
	{
		dalneroVib_RatioSpeed = isAddHeld ? 1 : (isReduceHeld ? -1 : 0);
		dalneroVib_isReducedSpeed = isReduceHeld;
		isHasBrake = isAddHeld && isReduceHeld;
	}

	void pressSteer(GameObject obj, bool isPressed)
	{
		float dir = obj == dalneroVib_LeftBtn.gameObject ? -1 : 1;
		if (isPressed)
		{
			steerHeld = dir;
		}
		else if (steerHeld == dir)
		{
			steerHeld = 0;
		}
	}

	void Update()
	{
		if (hasControl)
		{
			dalneroVib_direRatio = DalneroClass_WholeData.IsGravity ? DalneroClass_GravityManager.instance.InputLeftOrRight : steerHeld;
		}

		// Nothing else is set up on a track-length test run.
		DalneroClass_GameManager gm = DalneroClass_GameManager.instance;
		if (gm.playerMoto == null)
		{
			return;
		}
		dalneroVib_RankLabel.text = DalneroClass_WholeData.RankLabeltxt[gm.getMotoRank(gm.playerLoadID) - 1] + "/" + DalneroClass_GameManager.motoNum;
		dalneroVib_LapLabel.text = "LAP " + Mathf.Min(gm.playerMoto.hasPassedLaps + 1, DalneroClass_WholeData.LapNum) + "/" + DalneroClass_WholeData.LapNum;
		// Heading for a bend faster than the cornering cap: the first-time brake hint.
		DalneroClass_MotoController_ moto = gm.playerMoto;
		if (gm.startRace && moto.isBendRoad[moto.currentTargetCursor] && moto.speed > moto.motoMaxSpeed * moto.benRoadSpeedRatio)
		{
			DalneroClass_TurtorialController.instance.onHintBrake();
		}
		if (DalneroClass_WholeData.Cur_PlayMethod == PlayMethod.KnockOut)
		{
			dalneroVib_TimeLabel.text = gm.knockOutLeftTime.ToString("0");
		}
		else if (DalneroClass_WholeData.Cur_PlayMethod == PlayMethod.TimeTrail)
		{
			dalneroVib_TimeLabel.text = gm.timeTrailTimeLeft.ToString("0.0");
		}
	}
}
