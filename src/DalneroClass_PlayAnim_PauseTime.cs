/*
 * Advances legacy AnimationStates by hand using real time, so they keep playing while
 * Time.timeScale is zero. Three lists share one index per animation: the state, its remaining
 * seconds and an optional end callback. A play call adds to all three lists, Update moves each
 * entry forward and ends finished one-shots, and stopping ends an entry early with the same
 * callback.
 */
using UnityEngine;
using System.Collections.Generic;

		public class DalneroClass_PlayAnim_PauseTime : MonoBehaviour {
		private static DalneroClass_PlayAnim_PauseTime _instance;
		public static DalneroClass_PlayAnim_PauseTime instance {
			get{
				if (_instance == null) {
					// Logs the error but still returns null, so the caller fails on its next
					// access.
					Debug.LogError("PlayAnimationWhenPause instance is null, please assgin it to a gameobject");
				}
				return _instance;
			}
		}
		
		/// <summary>
		/// Entries in these three lists must stay at the same index, so every add and remove
		/// touches all of them.
		/// </summary>
		private List<AnimationState> animList = new List<AnimationState>();
		private List<float> animTimeFlagList = new List<float>();
		private List<AnimtionEndMethod> animEndDelegateList = new List<AnimtionEndMethod>();
		private float lastRealTime;
		
		
		public void  dalneroFunc_playAnimation (AnimationState anim){
			if (playAnimImp(anim)) {
				// Remaining time is length minus current time: a 2 s clip started at 0.5 s ends
				// after 1.5 s of real time.
				this.animTimeFlagList.Add(anim.length - anim.time);
				this.animEndDelegateList.Add(null);
			}
		}
		

		public void  dalneroFunc_playAnimation (AnimationState anim,AnimtionEndMethod method){
			if (playAnimImp(anim)) {
				this.animTimeFlagList.Add(anim.length - anim.time);
				this.animEndDelegateList.Add(method);
			}
		}
		

		private bool  playAnimImp (AnimationState anim){
			// An animation already in the list is not added again, and it keeps the callback it
			// was first given.
			if (this.animList.Contains(anim)) {
				return false;
			}
			anim.enabled = true;
			anim.weight = 1f;
			this.animList.Add(anim);
			return true;
		}
		

		public void  dalneroFunc_stopPlayAnimation (AnimationState anim){
			for (int i = 0; i < this.animList.Count; i++) {
				if (this.animList[i] == anim) {
					// Stopping early still runs the end callback before the entry is removed.
					this.dalneroFunc_OnAnimEnd(this.animList[i], this.animEndDelegateList[i]);
					this.animList.RemoveAt(i);
					this.animEndDelegateList.RemoveAt(i);
					this.animTimeFlagList.RemoveAt(i);
					break;
				}
			}
		}
		

		private bool  dalneroFunc_isContinuousAnim (AnimationState anim){
			// Looping and ping-pong clips never end on time and stay in the list until stopped.
			return anim.wrapMode == WrapMode.Loop || anim.wrapMode == WrapMode.PingPong;
		}
		

		private void  dalneroFunc_OnAnimEnd (AnimationState anim,AnimtionEndMethod endMetod){
			anim.time = 0f;
			anim.enabled = false;
			anim.weight = 0f;
			if (endMetod != null) {
                endMetod(anim);
			}
		}
		

		private void  Awake (){
			// Only the first instance is kept; a second one logs an error and leaves _instance
			// unchanged.
			if (_instance != null) {
				Debug.LogError("PlayAnimationWhenPause should be singleton");
			} else {
				_instance = this;
			}
		}
		

		private void  OnDestroy (){
			_instance = null;
		}
		

		private void  Update (){
			float realDeltaTime = Time.realtimeSinceStartup - this.lastRealTime;
			this.lastRealTime = Time.realtimeSinceStartup;
			// Walks backwards, so RemoveAt does not shift entries that are still to be visited.
			for (int i = this.animList.Count - 1; i >= 0; i--) {
				if (this.animTimeFlagList[i] < 0f && !this.dalneroFunc_isContinuousAnim(this.animList[i])) {
					this.dalneroFunc_OnAnimEnd(this.animList[i], this.animEndDelegateList[i]);
					this.animList.RemoveAt(i);
					this.animEndDelegateList.RemoveAt(i);
					this.animTimeFlagList.RemoveAt(i);
				} else {
					this.animList[i].time += realDeltaTime;
					this.animTimeFlagList[i] -= realDeltaTime;
				}
			}
		}
		
		public delegate void AnimtionEndMethod(AnimationState anim);
    }
