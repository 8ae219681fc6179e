/*
 * Runs the main menu's home page. Awake registers the career, quick-race, settings and daily-bonus
 * clicks and publishes the static instance, which OnDestroy resets. Each click plays the button
 * sound, then either sets the race type and switches the menu state, or opens a sub-menu through
 * the main menu manager. The quick-race button depends on isMotoBuy[1] in both enableControl and
 * showHomePageMenu, so a change to that rule has to be made in both places. disableControl turns
 * every button off.
 */
using UnityEngine;
using UnityEngine.Serialization;

public class DalneroClass_HomePageMenu: MonoBehaviour {
	
		public static  DalneroClass_HomePageMenu instance;
	
		public UnityEngine.GameObject  moregame;
		
		[FormerlySerializedAs("btCareer")]public UIButton BtnCareerMode;
		[FormerlySerializedAs("btQuickGame")]public UIButton BtnQuickGameMode;
		[FormerlySerializedAs("btSetting")]public UIButton BtnSetting;
    [FormerlySerializedAs("btDailyBonus")]public UIButton BtnDailyBonus;

		
		private GameObject   uiHintConnection;
		
		[FormerlySerializedAs("saleHour")]public int saleHourTime = 48;
		[FormerlySerializedAs("smallButton")]public GameObject MiniButton;
		
		//Electriccity system:
		private long timeLeft ;
		[FormerlySerializedAs("lockIcon")]public GameObject lockIconObj;
		[FormerlySerializedAs("unlockQuickGameHint")]public GameObject unlockQuickGame_Hint;
	

		
		void  Awake ()
		{
				instance = this;
				UIEventListener.Get(BtnCareerMode.gameObject).onClick = goToCareer;
				UIEventListener.Get(BtnQuickGameMode.gameObject).onClick = goToQuickGameMode;
				UIEventListener.Get(BtnSetting.gameObject).onClick = goToSettingMenu;
        UIEventListener.Get(BtnDailyBonus.gameObject).onClick = dailyBonus;
		}

    private void dailyBonus(GameObject obj)
    {
        DalneroClass_AudioManager.instance.play(AudioType.Button_Press);
        DalneroClass_MainMenuManagerMenu.instance.dalneroFunc_showDailyBonusMenu();
    }
	
	public void  disableControl (){
				BtnCareerMode.isEnabled = false;
				BtnQuickGameMode.isEnabled = false;
				BtnSetting.isEnabled = false;
        BtnDailyBonus.isEnabled = false;
		}//disableControl
		
		public void  enableControl (){
				BtnCareerMode.isEnabled = true;//in train
				// Quick race is available only when the bike at index 1 has been bought.
				if(DalneroClass_GameData_.isMotoBuy[1]){
						BtnQuickGameMode.isEnabled = true;
				}else{
						BtnQuickGameMode.isEnabled  = false;
				}
			 
				BtnSetting.isEnabled = true;
        BtnDailyBonus.isEnabled = true;
				
		}//enableControl
		
		
	
		//BUTTONS CLICK:
		
		//CAREER BUTTON CLICK!
		void  goToCareer (GameObject  obj)
		{
				DalneroClass_AudioManager.instance.play(AudioType.Button_Press);
				// The race type is written before the state change.
				DalneroClass_WholeData.Cur_RaceType = RaceType.Normal;
				DalneroClass_TurtorialController.instance.onButtonClick();
				DalneroClass_MainMenuManagerMenu.instance.setState(GameState.CareerUI);
				
		}
		
		//QUIKE GAME MODE BUTTON CLICK!
		void  goToQuickGameMode (GameObject  obj)
		{
				DalneroClass_AudioManager.instance.play(AudioType.Button_Press);
				DalneroClass_WholeData.Cur_RaceType = RaceType.QuickRace;
				DalneroClass_MainMenuManagerMenu.instance.setState(GameState.QuickStart);
		}


		//MORE GAME BUTTON CLICK!
		void  moreGame (GameObject  obj)
		{
				DalneroClass_AudioManager.instance.play(AudioType.Button_Press);
				this.hideHintNet();
				DalneroClass_Terrace.showMoreGames();
				// Sets both the static flag and the stored value, and saveData then writes them.
				DalneroClass_GameData_.hasShowMoreGame = true;
				DalneroClass_GameData_.setHasShowMoreGame(true);
				DalneroClass_GameData_.saveData();
		}
		
		
		//SETTING BUTTON CLICK!
		void  goToSettingMenu (GameObject  obj)
		{
				DalneroClass_AudioManager.instance.play(AudioType.Button_Press);
				this.hideHintNet();
				DalneroClass_MainMenuManagerMenu.instance.dalneroFunc_showSettingmenu();
        // The interstitial is requested right after the settings menu is opened.
        CytarenSdk.Instance.ShowInterstitial();
		}

     //hint to show the network state
		private void  hintNet (){
				// Reuses the existing hint. Once Destroy has run, Unity treats the destroyed
				// object as equal to null, so the next call loads a new one.
				if(uiHintConnection == null){
					 uiHintConnection =(GameObject) Instantiate(Resources.Load("UI/UIHintConnection"));
				}
				if(uiHintConnection != null){
						uiHintConnection.transform.parent = this.transform;
						uiHintConnection.transform.localScale = Vector3.one;
                        TweenPosition tweenPos = uiHintConnection.GetComponent<TweenPosition>();
						// Moves the hint back to the tween's start point so the slide plays again
						// each time.
						uiHintConnection.transform.localPosition = tweenPos.from;
						tweenPos.enabled = true;
						// Invoke looks up the method by its name string, so renaming hideHintNet
						// stops the three-second removal without any compile error.
						this.Invoke("hideHintNet",3f);
				}	
		}
	    
		
		//delte the hint net tool
		private void  hideHintNet (){
				if(this.uiHintConnection != null){
					    Destroy(uiHintConnection);
				}
		}
		
		
		public void  hide (){
				Destroy(this.gameObject);
		}
	

		

		
		private void  normalScaleMenu (){
				Transform [] trans = this.transform.GetComponentsInChildren<Transform>();
	    		for(int i=0; i< trans.Length; i++){
    				trans[i].localScale = Vector3.one;	
    		}//for			
		}
		
		
		void  OnDestroy ()
		{
				instance = null;
		}
		

		
		public void  showHomePageMenu (){
				// Reparents under the menu root, then sets all child scales back to one.
				this.transform.parent  = DalneroClass_ControlInMainMenu.instance.transform;
				this.normalScaleMenu();
				
				// Uses the same isMotoBuy[1] rule as enableControl, and also shows the lock icon
				// and unlock hint while the bike is not owned.
				if(DalneroClass_GameData_.isMotoBuy[1]){
						BtnQuickGameMode.isEnabled = true;
						lockIconObj.SetActiveRecursively(false);
						unlockQuickGame_Hint.SetActiveRecursively(false);
				     }else
					 {
						BtnQuickGameMode.isEnabled = false;
						lockIconObj.SetActiveRecursively(true);
						unlockQuickGame_Hint.SetActiveRecursively(true);
					 }
				
				// The career-mode tutorial hint is shown only once a player name has been created.
				if(DalneroClass_GameData_.hasCreateName){
						DalneroClass_TurtorialController.instance.onHintCareerMode();
				}
				
		}
		
		public void  moreGame (){
		}
		
	
}
