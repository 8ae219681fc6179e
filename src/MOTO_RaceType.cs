/// <summary>
/// The quick race as a RaceType value, so it compares with WholeData.Cur_RaceType.
/// </summary>
public static class MOTO_RaceType
{
	public const RaceType quickrace = RaceType.QuickRace;
}
