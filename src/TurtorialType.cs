/// <summary>
/// The tutorial hints. The value indexes GameData_.hasPassTutorial and the hint arrays of
/// DalneroClass_TurtorialController (9 slots), so Null lies outside 0..8.
/// </summary>
public enum TurtorialType
{
	Null = -1,
	StartCareer = 0,
	FirstCity = 1,
	HintStart = 2,
	HintAddSpeed = 3,
	HintUpgrade = 4,
	HintNextMoto = 5,
	HintBuySecondMoto = 6,
	HintBrake = 7,
	HintOneByOne = 8,
}
