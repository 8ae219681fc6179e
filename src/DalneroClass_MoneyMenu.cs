/*
 * Runs a store panel of six money packs plus a rewarded-video button. Awake wires the buttons,
 * MoneyMenuShow attaches the panel under the main menu and fills the amount labels, and pressing a
 * pack either goes to billing or grants the money at once. Money changes are written through
 * DalneroClass_GameData_, and the shared money display is refreshed.
 */
using UnityEngine;
using UnityEngine.Serialization;

		public class DalneroClass_MoneyMenu : MonoBehaviour {
		[FormerlySerializedAsAttribute("btBuyMoney")]
		public GameObject[] BuyMoneyBtn = new GameObject[6];
		public static DalneroClass_MoneyMenu instance;
		[FormerlySerializedAsAttribute("moneyValue")]
		public int[] MoneyValue = new int[6];
		[FormerlySerializedAsAttribute("moneyValueTXT")]
		public UILabel[] MoneyValueLabel = new UILabel[6];
		public GameObject BtnVideo;
		

		void  Awake (){
			instance = this;
			int num = 0;
			// All six pack buttons share one handler, which tells them apart by GameObject name.
			while (num < 6) {
				UIEventListener.Get(this.BuyMoneyBtn[num]).onClick = new UIEventListener.VoidDelegate(this.buyMoney);
				num++;
			}
			UIEventListener.Get(this.BtnVideo).onClick = this.PlayButtonVideo;
		}
		

		private void  buyMoney (GameObject obj){
			DalneroClass_AudioManager.instance.play(AudioType.Button_Press);
			for (int i = 0; i < 6; i++) {
				// Matching is by name, so the six buttons need distinct names; pack i is sent to
				// billing as item i + 6.
				if (obj.name.CompareTo(this.BuyMoneyBtn[i].name) == 0) {
					// When callBilling returns false, the amount is credited, saved and shown here
					// at once; when it returns true, this method credits nothing.
					if (!DalneroClass_Terrace.callBilling(i + 6)) {
						DalneroClass_GameData_.currentMoney += this.MoneyValue[i];
						DalneroClass_GameData_.setMoney(DalneroClass_GameData_.currentMoney);
						DalneroClass_GameData_.saveData();
						DalneroClass_PublicMenu.instance.refreshMoneyAndGold();
						DalneroClass_AudioManager.instance.play(AudioType.Money);
					}
					break;
				}
			}
		}
		

		public void  disableControl (){
			for (int i = 0; i < 6; i++) {
				this.BuyMoneyBtn[i].GetComponent<UIButton>().isEnabled = false;
			}
		}
		

		public void  enableControl (){
			for (int i = 0; i < 6; i++) {
				this.BuyMoneyBtn[i].GetComponent<UIButton>().isEnabled = true;
			}
		}
		

		public void  hide (){
			// Destroys the whole panel; OnDestroy then clears instance.
			Object.Destroy(this.gameObject);
		}
		

		private void  normaliseScale (){
			// GetComponentsInChildren includes this object's own transform, so the root is reset
			// too.
			Transform[] componentsInChildren = base.transform.GetComponentsInChildren<Transform>();
			for (int i = 0; i < componentsInChildren.Length; i++) {
				componentsInChildren[i].localScale = Vector3.one;
			}
		}
		

		private void  OnDestroy (){
			instance = null;
		}
		

		// The platform's answer when the video asked for here has been watched: the reward the notice
		// announces for this store.
		private void  WatchVideoSuccess (){
			DalneroClass_GameData_.currentMoney += 100;
			DalneroClass_GameData_.setMoney(DalneroClass_GameData_.currentMoney);
			DalneroClass_ControlInMainMenu.instance.isShowVideoReward = true;
			DalneroClass_MainMenuManagerMenu.instance.showPopWindow();
		}
		

		private void  PlayButtonVideo (GameObject obj){
			DalneroClass_AudioManager.instance.play(AudioType.Button_Press);
			DalneroClass_Terrace.PlayinternalPlayReward();
			// The count rises when the video is requested, before any result comes back, and the
			// main menu resets it each new day.
			DalneroClass_GameData_.rewardVideoCount++;
			DalneroClass_GameData_.setRewardVideoCount(DalneroClass_GameData_.rewardVideoCount);
			DalneroClass_GameData_.saveData();
		}
		

		public void  MoneyMenuShow (){
			// Setting transform.parent keeps world scale, so local scales are reset to one
			// afterwards to fit the new parent.
			base.transform.parent = DalneroClass_ControlInMainMenu.instance.transform;
			this.normaliseScale();
			for (int i = 0; i < 6; i++) {
				this.MoneyValueLabel[i].text = this.MoneyValue[i].ToString();
			}
		}
		
	}
