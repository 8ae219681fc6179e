using UnityEngine;

/// <summary>
/// In the Racing scene the loading screen hands on to this when it reaches 100: the first race
/// starts as a retry does (GameManager.reset), with the HUD locked but the throttle and the
/// countdown running.
/// </summary>
public class DalneroClass_BikerShowMenu : MonoBehaviour
{
	public static DalneroClass_BikerShowMenu instance;

	void Awake()
	{
		instance = this;
	}

	void OnDestroy()
	{
		instance = null;
	}

	public void AutoContinue_()
	{
		DalneroClass_GameManager.instance.setState(GameState.Play);
		DalneroClass_PlayMenu.instance.showStartTime(DalneroClass_GameManager.instance.startRaceTime);
		DalneroClass_PlayMenu.instance.dalneroFunc_PlayMenuRemoveControl();
		DalneroClass_PlayMenu.instance.dalneroVib_AddSpeedBtn.isEnabled = true;
		DalneroClass_GameManager.instance.startCountTime();
	}
}
