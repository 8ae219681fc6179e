/// <summary>
/// The sounds DalneroClass_AudioManager plays; the value indexes its VoiceResources, where 9 is
/// the race music. Kept in the global namespace so it wins over UnityEngine.AudioType.
/// </summary>
public enum AudioType
{
	Button_Press = 0,
	Menu = 1,
	Coin = 2,
	Money = 3,
	Shatu = 4,
	BackGroundMusicInPlay = 9,
}
