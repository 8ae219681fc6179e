/*
 * Handles the name-entry popup. Clicking the create button stores the typed name, or "Player" when
 * the field is blank, marks the name as created and saves. It then re-enables the home page
 * controls if that menu exists and destroys the popup. Awake registers the static instance and
 * OnDestroy clears it, so other code sees null once the popup is gone.
 */
using UnityEngine;

using System;

public class DalneroClass_CreatePlayersMenu : MonoBehaviour
{
	
	[UnityEngine.Serialization.FormerlySerializedAs("btCreate")]
	public UIButton BtnCreatePlayer;
	
	[UnityEngine.Serialization.FormerlySerializedAs("inputField")]
	public UIInput InputField_name;
	
	public static DalneroClass_CreatePlayersMenu instance;
	
	
	private void Awake()
	{
		instance = this;
		
		UIEventListener.Get(BtnCreatePlayer.gameObject).onClick = CreatePlayerObj;
	}

	private void CreatePlayerObj(GameObject obj)
	{
		DalneroClass_AudioManager.instance.play(AudioType.Button_Press);
		if(!validateFormat())
		{
			DalneroClass_GameData_.playerName = "Player";
		}else{
			// The stored name is the untrimmed field value, since trimming only decides validity:
			// " Ann " is saved with its spaces, while "   " trims to empty and falls back to
			// "Player".
			DalneroClass_GameData_.playerName = InputField_name.value;
		}
		DalneroClass_GameData_.setPlayerName(DalneroClass_GameData_.playerName);
		
		DalneroClass_GameData_.hasCreateName = true;
		DalneroClass_GameData_.setHasCreateName(true);
		DalneroClass_GameData_.saveData();
		if(DalneroClass_HomePageMenu.instance!=null){
			DalneroClass_HomePageMenu.instance.enableControl();
		}
		HidePlayerMenu();
	}

	public void HidePlayerMenu()
	{
		DalneroClass_TurtorialController.instance.onHintCareerMode();
		Destroy(gameObject);
	}	
	
	private void normaliseScale()
	{
		transform.localScale = Vector3.one;
	}

	private void OnDestroy()
	{
		instance = null;
	}
	
	public void show()
	{
		transform.parent = DalneroClass_ControlInMainMenu.instance.transform;
		normaliseScale();
	}

	private bool validateFormat()
	{
		string s= InputField_name.value;
		s = s.Trim();
		return (s.CompareTo(string.Empty)!=0 && s!=null);
	}

}
