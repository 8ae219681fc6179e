using UnityEngine;

/// <summary>
/// Names and countries of the riders. GameSceneLoader draws six different AI names and an AI
/// country at random; the player's country comes from the persona of the bike's paint colour.
/// </summary>
public class DalneroClass_BikerData : MonoBehaviour
{
	public static string[] aiNameList = {
		"Marco", "Kenji", "Lucas", "Pedro", "Hans", "Ivan", "Tom", "Diego", "Luca", "Omar"
	};

	public static string[] countryName = {
		"China", "USA", "Japan", "Italy", "Germany", "Brazil", "Spain", "France"
	};

	/// <summary>
	/// Flag texture UITexture/name of each country, in countryName's order.
	/// </summary>
	public static string[] countryFlagName = {
		"flag_china", "flag_usa", "flag_japan", "flag_italy", "flag_germany", "flag_brazil", "flag_spain", "flag_france"
	};

	/// <summary>
	/// The player's persona for each of the five paint colours (WholeData.CurCorlourIndex). Only
	/// the country is set: the race uses the player's own name.
	/// </summary>
	public static DalneroClass_AIInfo[] playerBiker = {
		new DalneroClass_AIInfo { countryID = 0 },
		new DalneroClass_AIInfo { countryID = 1 },
		new DalneroClass_AIInfo { countryID = 2 },
		new DalneroClass_AIInfo { countryID = 3 },
		new DalneroClass_AIInfo { countryID = 4 },
	};
}
