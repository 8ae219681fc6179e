/*
 * Fades this object's UISprite alpha up and down between 0 and 1 without end, but only once Invoke
 * sets IsStartShare after startDelayTime seconds.
 */
using UnityEngine;
using UnityEngine.Serialization;

public class DalneroClass_GoldGlitterShareMenu :MonoBehaviour
{
		[FormerlySerializedAs("startDelay")]public float startDelayTime;
		[FormerlySerializedAs("alphaChangeSpeed")]public float alphaChange_Speed = 1;
	    [FormerlySerializedAs("startShare")]public bool IsStartShare;
	
	
		private UISprite thisSprite;
		private float t = 0;
		/// <summary>
		/// The first fade-in uses this speed of 1, so alphaChange_Speed only applies after t first
		/// reaches 1; e.g. with 2, the first rise takes 1 s and each later half cycle 0.5 s.
		/// </summary>
		private float speed = 1;
	
		private void  SetStart_True(){
				IsStartShare = true ;
		}
		
		void Start ()
		{
				this.thisSprite = this.GetComponent<UISprite>();
				this.Invoke("SetStart_True", this.startDelayTime);
		}
		
		void Update ()
		{
				if(IsStartShare == true){
						t += this.speed * Time.deltaTime;
						
						if (t >= 1)
						{
								t = 1f;
								this.speed = -this.alphaChange_Speed;
						}
						else if (t <= 0)
						{
								t = 0;
								this.speed = this.alphaChange_Speed;
						}
						
						this.thisSprite.alpha = t;

			 }
	}
						
}
