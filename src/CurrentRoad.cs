/// <summary>
/// The AI lane, picking the R, M or L waypoints. Right is the default value that
/// DalneroClass_TrackData gives the right-hand grid slots.
/// </summary>
public enum CurrentRoad
{
	Right = 0,
	Mid = 1,
	Left = 2,
}
