using UnityEngine;

/// <summary>
/// First-run screen flag. While IsfirstTimeEnter is true, neither the fake loading screen nor
/// MainMenuManagerMenu.disableFakeloading starts MainMenuManagerMenu.init; this game has no
/// first-run screen, so it stays false and the main menu starts by itself.
/// </summary>
public class DalneroClass_BeginMenu : MonoBehaviour {

	public static bool IsfirstTimeEnter = false;
}
