/*
 * Pause panel for a race: Awake binds the menu, resume and reset buttons, show attaches the panel
 * under the in-race UI, and each button hands off to DalneroClass_GameManager. Time scale is set
 * back to 1 before a restart or before leaving, so the game runs at normal speed afterwards.
 */
using UnityEngine;
using UnityEngine.Serialization;

		public class DalneroClass_PauseMenu : MonoBehaviour {
		public static DalneroClass_PauseMenu instance;
		[FormerlySerializedAsAttribute("btMenu")]
		public GameObject MenuBtn;
		[FormerlySerializedAsAttribute("btResume")]
		public GameObject ResumeBtn;
		[FormerlySerializedAsAttribute("btReset")]
		public GameObject ResetBtn;
		

		void  Awake (){
			instance = this;
			UIEventListener.Get(this.MenuBtn).onClick = new UIEventListener.VoidDelegate(this.dalneroFunc_PresstoMainMenu);
			UIEventListener.Get(this.ResumeBtn).onClick = new UIEventListener.VoidDelegate(this.resume);
			UIEventListener.Get(this.ResetBtn).onClick = new UIEventListener.VoidDelegate(this.reset);
		}
		

		public void  hide (){
			DalneroClass_Terrace.hideFeatureView();
			// Hides the feature view before the panel object is destroyed; OnDestroy then clears
			// instance.
			Object.Destroy(this.gameObject);
		}
		

		private void  normaliseScale (){
			Transform[] componentsInChildren = base.transform.GetComponentsInChildren<Transform>();
			for (int i = 0; i < componentsInChildren.Length; i++) {
				componentsInChildren[i].localScale = Vector3.one;
			}
		}
		

		private void  OnDestroy (){
			instance = null;
		}
		

		private void  reset (GameObject obj){
			Time.timeScale = 1f;
			DalneroClass_AudioManager.instance.play(AudioType.Button_Press);
			DalneroClass_GameManager.instance.reset();
		}
		

		private void  resume (GameObject obj){
			DalneroClass_AudioManager.instance.play(AudioType.Button_Press);
			// Resume only asks the game manager for the Play state; it does not change the time
			// scale.
			DalneroClass_GameManager.instance.setState(GameState.Play);
		}
		

		public void  show (){
			// Parenting keeps world scale, so the panel's transforms are reset to a local scale of
			// one.
			base.transform.parent = DalneroClass_ControlInPlaygameMenu.instance.transform;
			this.normaliseScale();
		}
		

		private void  Start (){
		}
		

		private void  dalneroFunc_PresstoMainMenu (GameObject obj){
			DalneroClass_AudioManager.instance.play(AudioType.Button_Press);
			Time.timeScale = 1f;
			// Normal races go back to the career screen, and every other race type goes to quick
			// start.
			if (DalneroClass_WholeData.Cur_RaceType == RaceType.Normal) {
				DalneroClass_GameManager.instance.setState(GameState.CareerUI);
			} else {
				DalneroClass_GameManager.instance.setState(GameState.QuickStart);
			}
		}
		
	}
