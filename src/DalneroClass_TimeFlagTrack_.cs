using UnityEngine;
using UnityEngine.Serialization;

/// <summary>
/// The time-trial checkpoints of a track: WholeData.FlagNum flags a lap, one shown at a time. The
/// start allowance reaches flag 0; passing flag k - 1 gives the time for the quarter up to flag k
/// (timeRewardInTimeTrail plus timeExtraAddAtCount[k]), and flag 3 stands at the finish line.
/// </summary>
public class DalneroClass_TimeFlagTrack_ : MonoBehaviour
{
	public static DalneroClass_TimeFlagTrack_ instance;

	/// <summary>
	/// The flag to reach next.
	/// </summary>
	[HideInInspector]
	[FormerlySerializedAs("currentFlag")]
	public int currentIndex;

	[FormerlySerializedAs("flagParent")]
	public GameObject TimeFlagObjParent;
	[FormerlySerializedAs("flags")]
	public GameObject[] TimeFlags_ = new GameObject[DalneroClass_WholeData.FlagNum];

	/// <summary>
	/// Finish marker shown only on the first career level.
	/// </summary>
	[FormerlySerializedAs("tempTerminal")]
	public GameObject TempTerminal_;

	void Awake()
	{
		instance = this;
	}

	void OnDestroy()
	{
		instance = null;
	}

	public void ShowTimeFlag_(int index)
	{
		for (int i = 0; i < TimeFlags_.Length; i++)
		{
			TimeFlags_[i].SetActive(i == index);
		}
	}

	/// <summary>
	/// The player reached the shown flag (only the shown one can be hit).
	/// </summary>
	public void passTimeFlag()
	{
		if (DalneroClass_GameManager.instance.hasComplete)
		{
			return;
		}
		currentIndex = (currentIndex + 1) % DalneroClass_WholeData.FlagNum;
		DalneroClass_GameManager.instance.timeTrailTimeLeft += DalneroClass_GameManager.instance.timeRewardInTimeTrail + DalneroClass_GameManager.instance.timeExtraAddAtCount[currentIndex];
		ShowTimeFlag_(currentIndex);
	}
}
