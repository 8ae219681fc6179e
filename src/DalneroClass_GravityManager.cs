/*
 * Turns sideways device tilt into a steering value, InputLeftOrRight, recomputed each frame from
 * Input.acceleration.x and held within -1 to 1. Other code reaches it through the static instance,
 * which Awake sets and OnDestroy clears. A helper keeps an exponentially smoothed copy of the
 * acceleration.
 */
using UnityEngine;
using UnityEngine.Serialization;

public class DalneroClass_GravityManager : MonoBehaviour {
	
			[FormerlySerializedAs("inputRatio")]public float InputLeftOrRight;
			public static DalneroClass_GravityManager instance;
			
			//Low-pass filter.
			private float accelerometerUpdateInterval                  = 1.0f / 60.0f;
			private float lowPassKernelWidthInSeconds                  = 1.0f;
			private float lowPassFilterFactor                          = 0;
			private Vector3 lowPassValue                               = Vector3.zero;
			
			
			// Use this for initialization
			void Start () {
					// With the defaults this is (1/60)/1 ≈ 0.0167, so each Lerp moves the smoothed
					// value about 1.7% toward the current reading.
					lowPassFilterFactor =  accelerometerUpdateInterval / lowPassKernelWidthInSeconds;
					lowPassValue   = Input.acceleration ; //init the low-pass's first value by accelerometer.
			}//Start
			
			void Awake(){
					instance = this;
			}//Awake
			
			void  Update(){
				
					    // Scaling by 1.4 gives full input at about 0.71 tilt; e.g. x = 0.9 gives
					    // 1.26, which becomes 1.
					    InputLeftOrRight = Input.acceleration.x * 1.4f;//Clamped between -1 and 1.
                        if (Mathf.Abs(InputLeftOrRight) > 1) {
	                          if( InputLeftOrRight > 0){
	                                 InputLeftOrRight = 1;
	                          }else {
    	                              InputLeftOrRight = -1;
	                          }//if
                        }//if
				
			}//Update
			
			void  OnDestroy ()
			{
					if(instance != null){
						instance = null;
					}
			}
			
			
			//Low Pass version:
			private Vector3 Lerp_lowPassToAccelerometer (){
					
					lowPassValue = Vector3.Lerp(lowPassValue, Input.acceleration, lowPassFilterFactor);
					return lowPassValue;
			}//Lerp_lowPassToAccelerometer
	
	

}
