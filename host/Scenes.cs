// The three scenes the game loads, as the engine would build them: each scene's objects with their
// components and the inspector values the game needs, in the same text form as the prefabs.
using UnityEngine;

public static class Scenes
{
	public static void Register()
	{
		Engine.RegisterScene("MainMenu", () => Engine.BuildScene(MainMenu));
		Engine.RegisterScene("Loading", () => Engine.BuildScene(Loading));
		Engine.RegisterScene("Racing", () => Engine.BuildScene(Racing));
	}

	// ---- MainMenu (menu developer) ----
	const string MainMenu = @"
Main Camera: Camera
  tag = MainCamera
";

	// ---- Loading (race developer) ----
	const string Loading = @"
Loading: DalneroClass_Loading
";

	// ---- Racing (race developer) ----
	const string Racing = @"
Main Camera: Camera
  tag = MainCamera
";
}
