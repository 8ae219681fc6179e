using UnityEngine;

/// <summary>
/// Plays the game's sounds. VoiceResources is indexed by (int)AudioType, so slot 9 is the race
/// music. Music (Menu, BackGroundMusicInPlay) follows GameData_.isMusicOn and every other sound
/// follows GameData_.isSoundOn; both flags are read when play is called, so a switch in the
/// settings takes effect at once. One object of this kind sits in each scene.
/// </summary>
public class DalneroClass_AudioManager : MonoBehaviour {

	public static DalneroClass_AudioManager instance;

	public AudioSource[] VoiceResources = new AudioSource[10];

	/// <summary>
	/// Set by the player's bike while the sand sound plays; stop and stopAll clear it so the sound
	/// can start again after a crash or a pause.
	/// </summary>
	public bool isPlayingShatu_;

	void Awake () {
		instance = this;
	}

	void OnDestroy () {
		instance = null;
	}

	public void play(AudioType type)
	{
		bool isMusic = type == AudioType.Menu || type == AudioType.BackGroundMusicInPlay;
		if (isMusic ? !DalneroClass_GameData_.isMusicOn : !DalneroClass_GameData_.isSoundOn)
		{
			return;
		}
		// Music already playing is left running rather than restarted: init reaches play(Menu)
		// from two paths and again on every return to the menu.
		if (isMusic && VoiceResources[(int)type].isPlaying)
		{
			return;
		}
		VoiceResources[(int)type].Play();
	}

	public void stop(AudioType type)
	{
		VoiceResources[(int)type].Stop();
		if (type == AudioType.Shatu)
		{
			isPlayingShatu_ = false;
		}
	}

	public void stopAll()
	{
		for (int i = 0; i < VoiceResources.Length; i++)
		{
			VoiceResources[i].Stop();
		}
		isPlayingShatu_ = false;
	}
}
