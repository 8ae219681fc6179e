using UnityEngine;
using UnityEngine.Serialization;

/// <summary>
/// The rider on a bike. MotoManager_ plays his riding clips on this object's Animation; here he
/// gets his suit, is thrown off in a crash and sits back on the seat when the bike rides again.
/// </summary>
public class DalneroClass_PlayerControl_ : MonoBehaviour
{
	/// <summary>
	/// The visible rider, blinked while the bike comes back after a crash.
	/// </summary>
	[FormerlySerializedAs("meshPlayer")]
	public Renderer dalneroVib_MeshPlayer;

	/// <summary>
	/// How far the rider flies per m/s of the hit, and the most he flies.
	/// </summary>
	[FormerlySerializedAs("strikeRatio")]
	public float dalneroVib_StrikeRatio = 0.1f;
	[FormerlySerializedAs("maxStrikeDis")]
	public float dalneroVib_MaxStrikeDis = 3.0f;

	private Vector3 seatPos;
	private Vector3 seatAngle;

	void Awake()
	{
		seatPos = transform.localPosition;
		seatAngle = transform.localEulerAngles;
	}

	/// <summary>
	/// Suit colour colorIndex (0 to 4) from the suits VersionManager holds.
	/// </summary>
	public void dalneroFunc_setTexture(int colorIndex)
	{
		dalneroVib_MeshPlayer.material.mainTexture = DalneroClass_VersionManager.instance.AllTexRole_[colorIndex];
	}

	/// <summary>
	/// The bike stops, the rider flies on (against the hit's relative velocity) and falls on his
	/// side; his animation is already off.
	/// </summary>
	public void dalneroFunc_CrashStrike(Vector3 relativeVelocity)
	{
		transform.position -= Vector3.ClampMagnitude(relativeVelocity * dalneroVib_StrikeRatio, dalneroVib_MaxStrikeDis);
		transform.localEulerAngles = new Vector3(seatAngle.x, seatAngle.y, 90);
	}

	/// <summary>
	/// Back on the seat, ready for the riding clips.
	/// </summary>
	public void dalneroFunc_ReDrive()
	{
		transform.localPosition = seatPos;
		transform.localEulerAngles = seatAngle;
	}

	/// <summary>
	/// A retry: a rider still lying on the track is put back on the seat.
	/// </summary>
	public void reset()
	{
		dalneroFunc_ReDrive();
	}
}
