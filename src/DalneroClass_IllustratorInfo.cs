/// <summary>
/// A rider of a race (GameSceneLoader.AiRikerInfo) or a player persona
/// (DalneroClass_BikerData.playerBiker). A struct, so a new array holds usable entries.
/// </summary>
public struct DalneroClass_IllustratorInfo
{
	public string name;
	public string country;
	/// <summary>Index into DalneroClass_BikerData.countryName and countryFlagName.</summary>
	public int countryID;
}
