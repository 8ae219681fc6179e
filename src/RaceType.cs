/// <summary>
/// Career race, quick race or time trial. The quick race is written QuickRace and read Quick, so
/// both names are the same value.
/// </summary>
public enum RaceType
{
	Normal = 0,
	Quick = 1,
	QuickRace = Quick,
	TimeTrail = 2,
}
