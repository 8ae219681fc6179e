/*
 * Turns the camera toward a look target on the player's moto in LateUpdate. Smooth mode slerps
 * toward the target; otherwise a helper child aims at it and the camera copies only its pitch and
 * yaw. While the race runs, the roll eases toward an angle set by the play menu, and back to zero
 * once the race is complete. DalneroClass_SmoothFollow turns this component on and off and reads
 * target_Follow.
 */
using UnityEngine;
using UnityEngine.Serialization;

public class DalneroClass_SmoothLookatObj : MonoBehaviour {
	
	[FormerlySerializedAs("target")]
	public Transform target_Follow;
	
	[FormerlySerializedAs("cameraChild")]
	public Transform camTarget_Child;
	
	[FormerlySerializedAs("rotationSpeed")]
	public float RotateSpeed;
	
	float wantedAngleZ;
	
	[FormerlySerializedAs("smooth")]
	public bool ISsmooth=true;

	/// <summary>
	/// The L_damping.
	/// </summary>
	[FormerlySerializedAs("damping")]
	public float L_damping=6.0f;
	
	Vector3 cameraAngle;

	[FormerlySerializedAs("maxAngleZ")]
	public float MaxAngleZ=20;
	
	/// <summary>
	/// The store transfrom this script.
	/// </summary>
	Transform myTransform;
	
	Quaternion wantedRotation;
	
	float currentAngleZ;
	
	public void init()
	{
		// The moto must have a child named exactly "cameraLookTarget".
		target_Follow=DalneroClass_GameSceneLoader.playerMoto.transform.FindChild("cameraLookTarget");
		
		transform.LookAt(target_Follow);
	}

	void LateUpdate () {
		
		if(target_Follow!=null)
		{
		
			if(ISsmooth)
			{

				
				wantedRotation=Quaternion.LookRotation(target_Follow.position-myTransform.position);
					
				// The fraction is L_damping*deltaTime, so the default 6 with a 0.02 s frame closes
				// 12% of the gap.
				myTransform.rotation=Quaternion.Slerp(myTransform.rotation,wantedRotation,L_damping*Time.deltaTime);
			}
			

			else
			{
				camTarget_Child.LookAt(target_Follow);
				
				// Roll keeps the camera's own z, so the roll easing below is not overwritten.
				myTransform.eulerAngles=new Vector3(camTarget_Child.eulerAngles.x,camTarget_Child.eulerAngles.y,myTransform.eulerAngles.z);
			}
			
			if(DalneroClass_GameManager.instance.startRace)
			{

				cameraAngle=myTransform.eulerAngles;
				
				// Example: MaxAngleZ 20 and a ratio of 0.5 give -10° of roll.
				wantedAngleZ=-MaxAngleZ*DalneroClass_PlayMenu.dalneroVib_direRatio;

				currentAngleZ=cameraAngle.z;
			
				if(DalneroClass_GameManager.instance.hasComplete)
                {
					wantedAngleZ=0;
				}

				currentAngleZ=Mathf.LerpAngle(currentAngleZ,wantedAngleZ,Time.deltaTime*RotateSpeed);
				
				cameraAngle=new Vector3(cameraAngle.x,cameraAngle.y,currentAngleZ);
				
				myTransform.eulerAngles=cameraAngle;

			}

		}
	}
	
	public void reset()
	{
		transform.LookAt(target_Follow);
	}
	
	void Start () {
		
		// LateUpdate relies on this cached transform, which is assigned in Start.
		myTransform=transform;
		
	}
}
