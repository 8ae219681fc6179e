/*
 * Drives the race camera around the player's moto. init takes the moto from the scene loader and
 * InitPos snaps the camera behind it. Each LateUpdate then picks one mode: a fixed pose after the
 * race is complete, a random shake, or a speed-scaled chase view. When GameManager.isSwitchVision
 * is set, it uses a backward view instead. The hasInitNormalPos and hasInitBackVision flags make
 * the first frame of each view snap and later frames ease. The DalneroClass_SmoothLookatObj on the
 * same object is enabled in the chase view and disabled in the backward view.
 */
using UnityEngine;
using UnityEngine.Serialization;

public class DalneroClass_SmoothFollow : MonoBehaviour {
	
	/// <summary>
	/// The target_ follow.
	/// </summary>
	[FormerlySerializedAs("target")]
	public Transform target_Follow;
	
	/// <summary>
	/// Horizontal distance behind the target; setPos and SetCamCompletePos overwrite it, so the
	/// inspector value holds only until one of them runs.
	/// </summary>
	[FormerlySerializedAs("distance")]
	public float Distance_=10.0f;
	
	[FormerlySerializedAs("heightDamping")]
	public float HeightDamping=5.0f;
	
	[FormerlySerializedAs("rotationDamping")]
	public float RotateDamping=3.0f;
	
	[FormerlySerializedAs("stopSpeed")]
	public float StopSpeedIndex=1f;
	
	[FormerlySerializedAs("MaxSpeedScale")]
	public float MaxSpeedScale=0.4f;
	
	[FormerlySerializedAs("minSpeedScale")]
	public float MINSpeedScale=1.0f;
	
	//min Height when camera follow
	[FormerlySerializedAs("minHeight")]
	public float MINHeight;
	
	//max Height when camera follow
	[FormerlySerializedAs("maxHeight")]
	public float MAXHeight;
	
	/// <summary>
	/// Offset above the target's y, set per mode from Normal_Height, Back_VisionHeight or the
	/// MINHeight–MAXHeight range.
	/// </summary>
	float height;
	//mini distance
	[FormerlySerializedAs("minDis")]
	public float MinDis;
	//max distance 
	[FormerlySerializedAs("maxDis")]
	public float MaxDis_;
	
	[FormerlySerializedAs("cameraField")]
	public float CamField=10;
	
	/// <summary>
	/// Field of view in degrees at full speed; MinViewDis is used at rest, so with the defaults t =
	/// 0.5 gives 80.
	/// </summary>
	[FormerlySerializedAs("maxView")]
	public float MaxViewDis=100f;
	
	[FormerlySerializedAs("minView")]
	public float MinViewDis=60f;

	/// <summary>
	/// The back height of the vision.
	/// </summary>
	[FormerlySerializedAs("backVisionHeight")]
	public float Back_VisionHeight;
	
	/// <summary>
	/// The normal height.
	/// </summary>
	[FormerlySerializedAs("normalHeight")]
	public float Normal_Height;
	
	//ctrl moto
	[FormerlySerializedAs("myCtrl")]
	public DalneroClass_MotoController_ myMotoCtrl;
	
	/// <summary>
	/// Speed ratio from 0 to 1, set by setSpeedRatio; it drives the field of view, distance, height
	/// and speed-effect scale.
	/// </summary>
	float t;
	
	float wantedRotationAngle;
	
	float wantedHeight;
	
	//stroe transform this script
	Transform myTransform;
	
	
	float currentRotationAngle;
	
	float currentHeight;
	
	/// <summary>
	/// The lookat script.
	/// </summary>
	DalneroClass_SmoothLookatObj thisLook;
	
	/// <summary>
	/// The current rotation.
	/// </summary>
	Quaternion currentRotation;
	
	/// <summary>
	/// The speed effect ratio.
	/// </summary>
	float speedEffectRatio;

	/// <summary>
	/// The backview angle;
	/// </summary>
	float backAngle;

	/// <summary>
	/// The has init back vision.
	/// </summary>
	bool hasInitBackVision;
	
	/// <summary>
	/// reset clears this so the next chase-view frame calls InitPos again.
	/// </summary>
	[HideInInspector]
	public bool hasInitNormalPos;
	
	/// <summary>
	/// Both shake amounts scale a random unit-sphere offset by deltaTime each frame.
	/// </summary>
	public float shakeDistance;
	
	public float shakeEuler;
	
	public bool isShake;

	public float forwardSpeed;

	public float shakeTime=1.0f;

	void Awake()
	{
		
		// LateUpdate, InitPos and the back-view code all assume this component is present.
		thisLook=GetComponent<DalneroClass_SmoothLookatObj>();
	
	}
	
	public void endShake()
	{
		// Unparents the camera and disables this component, so LateUpdate stops moving it.
		// startShake calls this by name after shakeTime seconds.
		transform.parent=null;
		isShake=false;
		enabled=false;
		
		DalneroClass_GameManager.instance.setToBlackScreen();
	}
	
	public void init()
	{
		target_Follow=DalneroClass_GameSceneLoader.playerMoto.transform;
		
		myMotoCtrl=target_Follow.GetComponent<DalneroClass_MotoController_>();
		
		InitPos();
	}
	
	void initBackVision()
	{
		// The backward view puts the camera at the look target itself, raised by Back_VisionHeight
		// with yaw turned 180°, with no distance offset.
		height=Back_VisionHeight;
		
		backAngle=180;
		
		wantedRotationAngle=target_Follow.eulerAngles.y+backAngle;
		
		wantedHeight=thisLook.target_Follow.position.y+height;

		currentRotationAngle=wantedRotationAngle;

		currentHeight=wantedHeight;

		transform.position=thisLook.target_Follow.position;	

		transform.position=new Vector3(transform.position.x,currentHeight,transform.position.z);	

		transform.eulerAngles=new Vector3(0,currentRotationAngle,0);
		
	
	}
	
	public void InitPos()
	{
		// Example: a target at the origin with yaw 0, Distance_ 10 and Normal_Height 2 puts the
		// camera at (0, 2, -10), aimed at the look target.
		height=Normal_Height;
		
		wantedRotationAngle=target_Follow.eulerAngles.y;
		
		wantedHeight=target_Follow.position.y+height;
		
		currentRotationAngle=wantedRotationAngle;
		
		currentRotation=Quaternion.Euler(0,wantedRotationAngle,0);
		
		currentHeight=wantedHeight;
		
		transform.position=target_Follow.position;
		
		transform.position-=currentRotation*Vector3.forward*Distance_;
		
		transform.position=new Vector3(transform.position.x,wantedHeight,transform.position.z);
		
		transform.LookAt(thisLook.target_Follow);
		
		
	}
	
	void LateUpdate () {
	
		// Nothing moves until init or the inspector supplies a target.
		if(target_Follow!=null)
		{
			if(myMotoCtrl==null)
			{
				// Retries each frame; the camera stays still on frames with no controller.
				myMotoCtrl=target_Follow.GetComponent<DalneroClass_MotoController_>();
				Debug.Log("there is no moto controller!");
			}
			else
			{
				// Completion takes priority over both shake and the view modes.
				if(DalneroClass_GameManager.instance.hasComplete)
				{
					if(!hasInitNormalPos)
					{
						hasInitNormalPos=true;
					
						thisLook.enabled=true;
					}
					SetCamCompletePos();	
				}
				else
				{
					if(isShake)
					{
						shake();
					}
					else
					{
						// t must be current before setPos and setSpeedEffectScale read it.
						setSpeedRatio();
						
						if(DalneroClass_GameManager.instance.isSwitchVision)
						{
							if(!hasInitBackVision)
							{
								initBackVision();
							
								hasInitBackVision=true;
								
								hasInitNormalPos=false;
								
								thisLook.enabled=false;
							
							}
							else
							{
								setBackVision();
							}
						
						}
						
						else
						{
							if(!hasInitNormalPos)
							{
								InitPos();
								
								hasInitNormalPos=true;
								
								hasInitBackVision=false;
								
								thisLook.enabled=true;
							}
							else
							{
								setPos();
							}
						}
					
					
						setSpeedEffectScale();
					}
				}
				
			}

		}
	}
	
	public void reset()
	{
		InitPos();	
		
		// Re-enables the component after endShake and forces the chase view; clearing
		// hasInitNormalPos means InitPos runs again on the next LateUpdate.
		backAngle=0;
		
		isShake=false;
		
		enabled=true;

		thisLook.enabled=true;
		
		hasInitNormalPos=false;
		
        DalneroClass_GameManager.instance.isSwitchVision=false;
	}
	
	void setBackVision()
	{
		height=Back_VisionHeight;
		
		backAngle=180;
		
		wantedRotationAngle=target_Follow.eulerAngles.y+backAngle;
		
		wantedHeight=thisLook.target_Follow.position.y+height;
		
		// LerpAngle takes the short way around, so easing from 350° to 10° passes through 0°. With
		// RotateDamping 3 and a 0.02 s frame, it covers 6% of the remaining gap.
		currentRotationAngle=Mathf.LerpAngle(currentRotationAngle,wantedRotationAngle,RotateDamping*Time.deltaTime);
		
		currentHeight=Mathf.Lerp(currentHeight,wantedHeight,HeightDamping*Time.deltaTime);
		
		transform.position=thisLook.target_Follow.position;	

		transform.position=new Vector3(transform.position.x,currentHeight,transform.position.z);
		
		transform.eulerAngles=new Vector3(0,currentRotationAngle,0);
		
	}

	public void SetCamCompletePos()
	{
		height=Normal_Height;
		
		// The offset currentRotation*(1,0,1)*Distance_ places the camera diagonally ahead and to
		// the side. For yaw 0 it sits at (+D, _, +D) from the target, √2·D away. The yaw uses the
		// target's heading directly, and only the height is eased.
		Distance_=MaxDis_;

		wantedRotationAngle=target_Follow.eulerAngles.y;

		wantedHeight=target_Follow.position.y+height;

		currentRotationAngle=myTransform.eulerAngles.y;

		currentHeight=myTransform.position.y;

		currentRotationAngle=Mathf.LerpAngle(currentRotationAngle,wantedRotationAngle,0.3f*Time.deltaTime);

		currentHeight=Mathf.Lerp(currentHeight,wantedHeight,HeightDamping*Time.deltaTime);

		currentRotation=Quaternion.Euler(0,wantedRotationAngle,0);

		myTransform.position=target_Follow.position;

		myTransform.position+=currentRotation*new Vector3(1,0,1)*Distance_;

		myTransform.position=new Vector3(myTransform.position.x,currentHeight,myTransform.position.z);
    }
    // height changing

	void setPos()
	{

		//changing the visoinary dist
		GetComponent<Camera>().GetComponent<Camera>().fieldOfView=Mathf.Lerp (MinViewDis,MaxViewDis,t);
		
		// Example: MinDis 5, MaxDis_ 9 and t 0.5 give a distance of 7.
		Distance_=Mathf.Lerp(MinDis,MaxDis_,t);
		
		height=Mathf.Lerp(MINHeight,MAXHeight,t);
		
		backAngle=0;

		wantedRotationAngle=target_Follow.eulerAngles.y+backAngle;

		wantedHeight=target_Follow.position.y+height;
		
		// The start values are read back from the transform, so easing continues from wherever the
		// camera sits, including after InitPos.
		currentRotationAngle=myTransform.eulerAngles.y;

		currentHeight=myTransform.position.y;

		currentRotationAngle=Mathf.LerpAngle(currentRotationAngle,wantedRotationAngle,RotateDamping*Time.deltaTime);

		currentHeight=Mathf.Lerp(currentHeight,wantedHeight,HeightDamping*Time.deltaTime);

		// The position uses the eased angle, so the camera swings round behind the moto as its
		// heading changes.
		currentRotation=Quaternion.Euler(0,currentRotationAngle,0);

		myTransform.position=target_Follow.position;

		//Reset the postion to back or in from
		myTransform.position-=currentRotation*Vector3.forward*Distance_;

		myTransform.position=new Vector3(myTransform.position.x,currentHeight,myTransform.position.z);

	}
	
	void setSpeedEffectScale()
	{
		if(DalneroClass_WholeData.IsGoodDevice&&DalneroClass_GameManager.instance.speedEffect!=null)
		{
			// t = 0 gives scale 1 and t = 1 gives 0.4. This runs only on good devices that have a
			// speed effect.
			speedEffectRatio=1-0.6f*t;
			
			DalneroClass_GameManager.instance.speedEffect.transform.localScale=Vector3.one*speedEffectRatio;
		}
		
	}
	
	void setSpeedRatio()
	{		
		// Speed above motoMaxSpeed gives 1, and a negative speed gives 0.
		t=Mathf.Clamp01(myMotoCtrl.speed/myMotoCtrl.motoMaxSpeed);
	}

	public void shake()
	{
		// The offsets add up frame by frame; because the camera is parented to the player while
		// shaking, it still moves with the player.
		myTransform.position+=Random.insideUnitSphere*Time.deltaTime*shakeDistance;

		myTransform.eulerAngles+=Random.insideUnitSphere*Time.deltaTime*shakeEuler;

	}

	void Start () {
		
		myTransform=transform;
		
		backAngle=0;

		// The test path uses the target_Follow set in the inspector instead of calling init.
		if(DalneroClass_GameManager.instance.testTrackLength)
		{
			myMotoCtrl=target_Follow.GetComponent<DalneroClass_MotoController_>();
			
			InitPos();
		}
	}
	
	public void startShake(Transform player)
	{
		transform.parent=player;

		isShake=true;

		// Invoke uses the method name as a string, so renaming endShake would stop the shake from
		// ever ending.
		Invoke("endShake",shakeTime);
	}
}
