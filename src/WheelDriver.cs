/// <summary>
/// Which wheels DalneroClass_MotoController_ drives.
/// </summary>
public enum WheelDriver
{
	Front = 0,
	Back = 1,
	All = 2,
}
