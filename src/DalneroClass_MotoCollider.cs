using UnityEngine;
using UnityEngine.Serialization;

/// <summary>
/// Contacts of a bike, on its root. The track's triggers count laps through two gates (half-way,
/// then the finish), so a lap only counts after riding round, and give the player time at a
/// time-trial flag. A hard contact throws the rider off.
/// </summary>
public class DalneroClass_MotoCollider : MonoBehaviour
{
	public const string HalfWayTag = "HalfWay";
	public const string TerminalTag = "Terminal";
	public const string TimeFlagTag = "TimeFlag";

	[HideInInspector]
	[FormerlySerializedAs("motoCtrl")]
	public DalneroClass_MotoController_ MotoCtrl;

	/// <summary>
	/// Set by a crash, cleared by MotoManager_ when the bike rides again.
	/// </summary>
	[HideInInspector]
	[FormerlySerializedAs("isInCollision")]
	public bool IsInToCollision;

	/// <summary>
	/// Contacts slower than this (m/s) are only bumps.
	/// </summary>
	[FormerlySerializedAs("crashSpeed")]
	public float CrashSpeed_ = 8.0f;

	void OnTriggerEnter(Collider other)
	{
		if (other.CompareTag(HalfWayTag))
		{
			if (MotoCtrl.willPassHalfWay)
			{
				MotoCtrl.willPassHalfWay = false;
				MotoCtrl.willPassTerminal = true;
			}
		}
		else if (other.CompareTag(TerminalTag))
		{
			if (MotoCtrl.willPassTerminal)
			{
				MotoCtrl.willPassTerminal = false;
				MotoCtrl.willPassHalfWay = true;
				MotoCtrl.hasPassedLaps++;
				// In knock-out the laps never end the race; a rider out is marked by GameManager.
				if (MotoCtrl.hasPassedLaps >= DalneroClass_WholeData.LapNum && DalneroClass_WholeData.Cur_PlayMethod != PlayMethod.KnockOut)
				{
					MotoCtrl.hasCompleteRace = true;
				}
			}
		}
		else if (other.CompareTag(TimeFlagTag))
		{
			if (!MotoCtrl.isAI && DalneroClass_WholeData.Cur_PlayMethod == PlayMethod.TimeTrail && DalneroClass_TimeFlagTrack_.instance != null)
			{
				DalneroClass_TimeFlagTrack_.instance.passTimeFlag();
			}
		}
	}

	void OnCollisionEnter(Collision collision)
	{
		if (IsInToCollision || MotoCtrl.isCrash || !DalneroClass_GameManager.instance.startRace || DalneroClass_GameManager.instance.hasComplete)
		{
			return;
		}
		if (collision.relativeVelocity.magnitude < CrashSpeed_)
		{
			return;
		}
		IsInToCollision = true;
		// isCrash first: crashAnimation sets the drag and the centre of mass from it.
		MotoCtrl.isCrash = true;
		if (!MotoCtrl.isAI)
		{
			DalneroClass_PlayMenu.instance.dalneroFunc_PlayMenuRemoveControl();
		}
		GetComponent<DalneroClass_MotoManager_>().crashAnimation(collision.relativeVelocity);
	}
}
