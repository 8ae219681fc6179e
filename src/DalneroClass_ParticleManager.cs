/*
 * Drives one shared dust particle system for three effects: brake dust and sand dust loop, while
 * gear-change dust plays once. Two flags record which looping effects are running, so stopping one
 * leaves the system playing while the other is still on, and a gear change never restarts a
 * running loop.
 */
using UnityEngine;
using UnityEngine.Serialization;

		public class DalneroClass_ParticleManager : MonoBehaviour {
        [FormerlySerializedAsAttribute("TypeCount")]
		public const int dalneroVib_CountType = 3;
		public static DalneroClass_ParticleManager instance;
		[FormerlySerializedAsAttribute("dustParticle")]
		public ParticleSystem dalneroVib_DustParticle;
		[FormerlySerializedAsAttribute("isPlayingBrakeDust")]
		public bool dalneroVib_isPlayingBrakeDust;
		[FormerlySerializedAsAttribute("isPlayingSandDust")]
		public bool dalneroVib_isPlayingSandDust;
		

		private void  Awake (){
			instance = this;
		}
		

		public void  disableDust (){
			this.dalneroVib_DustParticle.Stop();
		}
		

		private void  OnDestroy (){
			instance = null;
		}
		

		public void  dalneroFunc_FXplay (ParticleType type){
			// Every call does nothing when no dust system is assigned.
			if (this.dalneroVib_DustParticle != null) {
				switch (type) {
				case ParticleType.BrakeDust:
					this.dalneroVib_DustParticle.loop = true;
					this.dalneroVib_DustParticle.Play();
					this.dalneroVib_isPlayingBrakeDust = true;
					break;
				case ParticleType.ChangeGearDust:
					// The one-shot plays only when neither loop is on, so it cannot switch a
					// running loop to non-looping.
					if (!this.dalneroVib_isPlayingBrakeDust && !this.dalneroVib_isPlayingSandDust) {
						this.dalneroVib_DustParticle.loop = false;
						this.dalneroVib_DustParticle.Play();
					}
					break;
				case ParticleType.SandDust:
					this.dalneroVib_DustParticle.loop = true;
					this.dalneroVib_DustParticle.Play();
					this.dalneroVib_isPlayingSandDust = true;
					break;
				}
			}
		}
		

		public void  reset (){
			// Clears the flags only; the particle system keeps playing until it is stopped.
			this.dalneroVib_isPlayingBrakeDust = false;
			this.dalneroVib_isPlayingSandDust = false;
		}
		

		public void  dalneroFunc_FXstop (ParticleType type){
			if (this.dalneroVib_DustParticle != null) {
				switch (type) {
				case ParticleType.BrakeDust:
					this.dalneroVib_isPlayingBrakeDust = false;
					if (!this.dalneroVib_isPlayingSandDust) {
						this.dalneroVib_DustParticle.Stop();
					}
					break;
				case ParticleType.ChangeGearDust:
					// Stopping gear dust never cuts off a running loop.
					if (!this.dalneroVib_isPlayingSandDust && !this.dalneroVib_isPlayingBrakeDust) {
						this.dalneroVib_DustParticle.Stop();
					}
					break;
				case ParticleType.SandDust:
					this.dalneroVib_isPlayingSandDust = false;
					if (!this.dalneroVib_isPlayingBrakeDust) {
						this.dalneroVib_DustParticle.Stop();
					}
					break;
				}
			}
		}
		

		public void  dalneroFunc_FXstopAll (){
			// The flags are cleared first, so each FXstop call below sees no other effect running
			// and actually stops the system.
			this.dalneroVib_isPlayingSandDust = false;
			this.dalneroVib_isPlayingBrakeDust = false;
			for (int i = 0; i < dalneroVib_CountType; i++) {
				this.dalneroFunc_FXstop((ParticleType)i);
			}
		}
		
		public enum ParticleType {
			BrakeDust = 0,
			ChangeGearDust = 1,
			NULL_END = 3,
			NULL_START = -1,
			SandDust = 2
		}

	}
