/*
 * Runs the gold store panel, which has six buy buttons and a reward-video button. Each buy button
 * matches, index for index, an amount in GetgoldNeedValue and a label in GoldValueLabel. Awake
 * wires the clicks and sets the static instance, and OnDestroy clears it. Goldmenu_show attaches
 * the panel under the main-menu root and fills the labels. A purchase either goes to the billing
 * call or adds the gold at once.
 */
using UnityEngine;
using UnityEngine.Serialization;

public class DalneroClass_GoldMenu :  MonoBehaviour
{
		public static  DalneroClass_GoldMenu     instance;
		
        [FormerlySerializedAs("btBuyGold")]public GameObject[] BtnBuyGold = new GameObject[6];
        [FormerlySerializedAs("goldValue")]public int[] GetgoldNeedValue = new int[6];    //是点击该按键传过来的金币数　不是点击该按键需要付出的真实的金币数
		[FormerlySerializedAs("goldValueTXT")]public UILabel[] GoldValueLabel = new UILabel[6];
		public GameObject BtnVideo;

	    
		
		void  Awake ()
		{
				instance = 			this;
				// The loop count is fixed at 6, so BtnBuyGold, GetgoldNeedValue and GoldValueLabel
				// must each hold at least six entries.
				for(int i =0 ; i<6 ; i++){
						UIEventListener.Get(BtnBuyGold [i]).onClick = BuyGoldBt;
				}
				UIEventListener.Get(BtnVideo).onClick = playVideo_Gold;
		}
		
		//BUY GOLD BUTTON CLICK!(CALL BILLING.)
		void  BuyGoldBt (GameObject  obj)
		{
				DalneroClass_AudioManager.instance.play(AudioType.Button_Press);
				for (int i = 0; i<6; i++) {
							// Buttons are matched by GameObject name, so the six names must
							// differ. The first match handles the click and break ends the search.
							if(obj.name.CompareTo(BtnBuyGold[i].name) ==0){
									// i picks the billing item. When the call returns false, the
									// amount is added, stored, saved and the money display is
									// refreshed.
									bool  isBilling = DalneroClass_Terrace.callBilling(i);
										if(!isBilling){      //支付场景中支付成功直接把金币加过来
												DalneroClass_GameData_.currentGold += GetgoldNeedValue[i];
												DalneroClass_GameData_.setGold ( DalneroClass_GameData_.currentGold);
												DalneroClass_GameData_.saveData ();
												DalneroClass_PublicMenu.instance.refreshMoneyAndGold ();
												DalneroClass_AudioManager.instance.play(AudioType.Coin);
										}
										break;
							}
			     }
						
		 }
		
	    public void  disableControl (){
	    	  for(int i =0 ; i<6 ; i++){
						BtnBuyGold [i].GetComponent<UIButton>().isEnabled = false;

				}//for
			
		}


		
		public void  enableControl_GoldMenu (){
				for(int i =0 ; i<6 ; i++){
						BtnBuyGold [i].GetComponent<UIButton>().isEnabled = true;
				}//for
		}

		
		public void  hide (){
				Destroy(this.gameObject);
		}

		

		
		
		/// <summary>
		/// Resets every child's scale to one after the panel is reparented under the menu root.
		/// </summary>
		private void  normalScale_GoldMenu (){
				Transform [] trans = this.transform.GetComponentsInChildren<Transform>();
				for(int i=0; i< trans.Length; i++){
						trans[i].localScale = Vector3.one;	
				}//for			
		}


		void  OnDestroy ()
		{
				instance = null;
				
		}
        // The platform's answer when the video asked for here has been watched: the reward the notice
        // announces for this store.
        private void WatchVideoSuccess()
        {
            DalneroClass_GameData_.currentGold += 1;
            DalneroClass_GameData_.setGold(DalneroClass_GameData_.currentGold);
            DalneroClass_ControlInMainMenu.instance.isShowVideoReward = true;
            DalneroClass_MainMenuManagerMenu.instance.showPopWindow();
        }
        private void playVideo_Gold(GameObject obj)
        {
            DalneroClass_AudioManager.instance.play(AudioType.Button_Press);
            // Only starts the video; no gold is granted here.
            DalneroClass_Terrace.PlayinternalPlayReward();
        }


		
		public void  Goldmenu_show (){
				this.transform.parent = DalneroClass_ControlInMainMenu.instance.transform;
				this.normalScale_GoldMenu();

				for(int i = 0; i<6; i++){
						this.GoldValueLabel[i].text = this.GetgoldNeedValue[i].ToString();
				}

		}
		
	
}
