/// <summary>
/// Track names GameManager checks for a per-track time-trial bonus. None of them is one of the
/// game's tracks: the values start past the last track id (8), so no track matches and the
/// inspector's timeExtraAddAtCount stands.
/// </summary>
public enum TrackName
{
	SINKHOLE_SEA = 9,
	MAGNET_ISLAND = 10,
	HYPNOTISM_MOUNTAIN = 11,
	DONUT_PARK = 12,
	CRATER = 13,
	GRAVITY_FLIGHT = 14,
}
