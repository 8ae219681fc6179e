/// <summary>
/// Which wheels DalneroClass_RikeController_ drives.
/// </summary>
public enum WheelDriver
{
	Front = 0,
	Back = 1,
	All = 2,
}
