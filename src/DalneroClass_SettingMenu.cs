/*
 * Settings window for turning sound and music on and off. Awake registers the component as the
 * static instance and attaches the close, sound and music handlers to their buttons. Each switch
 * handler plays the button sound, flips its flag in DalneroClass_GameData_, sets its label to "ON"
 * or "OFF", stores a signed speed and a target x, then saves the flag. show places the window
 * under the main-menu control object and redraws the labels from the saved flags. close only asks
 * the main-menu manager to hide the window.
 */
using UnityEngine;
using UnityEngine.Serialization;

public class DalneroClass_SettingMenu : MonoBehaviour {
	
	/// <summary>
	/// Assigned in Awake and never cleared here, so it points at whichever window woke most
	/// recently.
	/// </summary>
	public static DalneroClass_SettingMenu instance;
	
	[FormerlySerializedAs("btClose")]
	public GameObject BtbClose;
	//button to on and off voice
	[FormerlySerializedAs("btSoundSwitch")]
	public GameObject SoundSwitchBtn;	
	//button to on and off music
	[FormerlySerializedAs("btMusicSwitch")]
	public GameObject MusicSwitchBtn;	
	/// <summary>
	/// Data saved under any of these former field names loads into this one label.
	/// </summary>
	[FormerlySerializedAs("noMusicIcon")]
	[FormerlySerializedAs("soundSwitchBack")]
	[FormerlySerializedAs("soundSwitchLabel")]
	[FormerlySerializedAs("musicSwitchBack")]
	[FormerlySerializedAs("noSoundIcon")]
	public UILabel SoundSwitchLabel;
	[FormerlySerializedAs("musicSwitchLabel")]
	public UILabel MusicSwitchLabel;
	/// <summary>
	/// Only the x of this and Off_LocalPos is read, as the end point for the switch.
	/// </summary>
	[FormerlySerializedAs("onLocalPos")]
	
	public Vector3 On_LocalPos;
	[FormerlySerializedAs("offLocalPos")]
	public Vector3 Off_LocalPos;
	
	bool playSoundAnim;
	
	bool playMusicAnim;
	
	float currentSoundSpeed;
	
	float currentMusicSpeed;
	
	float currentTwoSoundSpeed;
	
	public float switchMoveSpeed=50;
	
	float soundMaxPosx;
	
	float musicMaxPosx;

	void Awake () {
	
		instance=this;
		
		// Assigning onClick replaces any handler already on that button instead of adding another.
		UIEventListener.Get(BtbClose).onClick=close;
		
		UIEventListener.Get(SoundSwitchBtn).onClick=soundSwitch;
		
		UIEventListener.Get(MusicSwitchBtn).onClick=musicSwitch;
	}
	
	void close(GameObject obj)
	{
		DalneroClass_AudioManager.instance.play(AudioType.Button_Press);
		DalneroClass_MainMenuManagerMenu.instance.hideSetting();
	}
    /// <summary>
    ///Hide or destrous the setting window in main manual 
    /// </summary>
	public void hide()
	{
		Destroy(gameObject);
	}
	
	void musicSwitch(GameObject obj)
	{
		DalneroClass_AudioManager.instance.play(AudioType.Button_Press);
		// Music-off also stops the Menu track and music-on starts it; the sound switch has no
		// audio step like this.
		if(DalneroClass_GameData_.isMusicOn)
		{
			DalneroClass_GameData_.isMusicOn=false;
			
			this.MusicSwitchLabel.text="OFF";
			
			// The sign gives the direction: with the default switchMoveSpeed of 50 this is -50,
			// toward the off end.
			currentMusicSpeed=-switchMoveSpeed;
			
			musicMaxPosx=Off_LocalPos.x;
			
			//after close background sound
			DalneroClass_AudioManager.instance.stop(AudioType.Menu);
	
		}
		else
		{
			DalneroClass_GameData_.isMusicOn=true;
			
			this.MusicSwitchLabel.text="ON";
			
			currentMusicSpeed=switchMoveSpeed;
			
			musicMaxPosx=On_LocalPos.x;
			
			DalneroClass_AudioManager.instance.play(AudioType.Menu);
		}
		
		// The flag has already been flipped above, so the new value is what gets stored and then
		// written by saveData.
		DalneroClass_GameData_.setIsMusicOn(DalneroClass_GameData_.isMusicOn);
		DalneroClass_GameData_.saveData();
		
	}
	
	void normaliseScale()
	{
		// Setting transform.parent keeps the world scale, which changes localScale under a scaled
		// parent; this puts it back to one.
		transform.localScale=Vector3.one;
	}
	
	void refreshUI()
	{
		
		if(DalneroClass_GameData_.isSoundOn)
		{
			this.SoundSwitchLabel.text="ON";
		}
		else
		{
			this.SoundSwitchLabel.text="OFF";
		}
		
		if(DalneroClass_GameData_.isMusicOn)
		{
			this.MusicSwitchLabel.text="ON";
		}
		else
		{
			this.MusicSwitchLabel.text="OFF";
		}
	}
	
	public void show()
	{
		// Reparenting comes before normaliseScale, because a later reparent would change the local
		// scale again.
		transform.parent=DalneroClass_ControlInMainMenu.instance.transform;
		normaliseScale();
		refreshUI();
	}
	
	void soundSwitch(GameObject obj)
	{
		DalneroClass_AudioManager.instance.play(AudioType.Button_Press);
		
		if(DalneroClass_GameData_.isSoundOn)
		{
			DalneroClass_GameData_.isSoundOn=false;
			
			this.SoundSwitchLabel.text="OFF";
			
			currentSoundSpeed=-switchMoveSpeed;
			
			soundMaxPosx=Off_LocalPos.x;
			
		}
		else
		{
			DalneroClass_GameData_.isSoundOn=true;
			
			this.SoundSwitchLabel.text="ON";
			
			currentSoundSpeed=switchMoveSpeed;
			
			soundMaxPosx=On_LocalPos.x;
			
		}
		
		DalneroClass_GameData_.setIsSoundOn(DalneroClass_GameData_.isSoundOn);

		DalneroClass_GameData_.saveData();
	}
	void Update () {
	}
}
