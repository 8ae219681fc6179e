/// <summary>
/// A rider of a race (GameSceneLoader.AiMotoInfo) or a player persona
/// (DalneroClass_BikerData.playerBiker). A struct, so a new array holds usable entries.
/// </summary>
public struct DalneroClass_AIInfo
{
	public string name;
	public string country;
	/// <summary>Index into DalneroClass_BikerData.countryName and countryFlagName.</summary>
	public int countryID;
}
