using UnityEngine;
using UnityEngine.Serialization;

/// <summary>
/// Test tool: times 0 to 100 km/h while W is held and 100 to 0 while braking, and records the
/// braking distance.
/// </summary>
public class DalneroClass_TempCountTime_ : MonoBehaviour {
	
	private DalneroClass_MotoController_ moto;
	
	/// <summary>
	/// The add speed_ time.
	/// </summary>
	[FormerlySerializedAs("addSpeedTime")]
	public float AddSpeed_Time;
	
	/// <summary>
	/// The brake_ time.
	/// </summary>
	[FormerlySerializedAs("brakeTime")]
	public float Brake_Time;
	
	/// <summary>
	/// The brake_ dis.
	/// </summary>
	[FormerlySerializedAs("brakeDis")]
	public float Brake_Dis;
	
	/// <summary>
	/// The start add time.
	/// </summary>
	private float startAddTime;
	
	/// <summary>
	/// The start brake time.
	/// </summary>
	private float startBrakeTime;
	
	/// <summary>
	/// The is begin add speed.
	/// </summary>
	[FormerlySerializedAs("startAddSpeed")]
	public bool IsBeginAddSpeed;
	
	/// <summary>
	/// The is has add speed.
	/// </summary>
	[FormerlySerializedAs("isAddSpeed")]
	public bool IsHasAddSpeed;

	/// <summary>
	/// The is begin brake.
	/// </summary>
	[FormerlySerializedAs("startBrake")]
	public bool IsBegin_Brake;

	/// <summary>
	/// The is has brake.
	/// </summary>
 	[FormerlySerializedAs("isBrake")]
	public bool IsHasBrake;
	
	/// <summary>
	/// The add speed time U.
	/// </summary>
	[FormerlySerializedAs("addSpeedTimeUI")]
	public GUIText addSpeedTimeUI;
	
	/// <summary>
	/// The brake time U.
	/// </summary>
	[FormerlySerializedAs("brakeTimeUI")]
	public GUIText BrakeTimeUI;
	
	/// <summary>
	/// The brake dis U.
	/// </summary>
	[FormerlySerializedAs("brakeDisUI")]
	public GUIText BrakeDisGUI;
	
	
	
	public void init()
	{
		// Needs an object named "playerMoto" in the scene; Update then reads speed from it.
		moto=GameObject.Find("playerMoto").GetComponent<DalneroClass_MotoController_>();
		
		Debug.Log(moto);
		
	}
	
	void Update () {
	
		//add speed time counting
		if(Input.GetKeyDown(KeyCode.W))
		{
			// The run only arms when W goes down at under 3, so rolling starts are not timed.
			if(moto.speed<3)
			{
				AddSpeed_Time=0;
				
				addSpeedTimeUI.text="0--100km/h Time: "+AddSpeed_Time.ToString("000")+"s";
				
				IsBeginAddSpeed=true;
			}
		}
		
		if(Input.GetKeyUp(KeyCode.W))
		{
			IsBeginAddSpeed=false;
			
			IsHasAddSpeed=false;
		}
		
		// The start time is taken on the frame after arming, through the flag handoff.
		if(IsBeginAddSpeed)
		{
			IsBeginAddSpeed=false;
			
			IsHasAddSpeed=true;
			
			startAddTime=Time.realtimeSinceStartup;
		}
		
		if(Input.GetKey(KeyCode.W))
		{
			if(IsHasAddSpeed)
			{
				if(moto.speed>=100)
				{
					IsHasAddSpeed=false;
					
					AddSpeed_Time=Time.realtimeSinceStartup-startAddTime;
					
					addSpeedTimeUI.text="0--100km/h Time: "+AddSpeed_Time.ToString("0.00")+"s";
					
					Debug.LogWarning("0--100km/h Time: "+AddSpeed_Time.ToString("0.00")+"s");
				}
			}
		}
		
		//brake time counting
		if(Input.GetKey(KeyCode.S)||Input.GetKey(KeyCode.Space))
		{
			
			// Being within 3 of 100 counts as the start, and each such frame restarts the timer
			// and distance.
			if(Mathf.Abs(moto.speed-100)<3)
			{

				IsBegin_Brake=true;
				
				Brake_Dis=0;
				
				Brake_Time=0;

				BrakeTimeUI.text="100--0km/h Time: "+Brake_Time.ToString("0.00")+"s";
			}
			if(IsBegin_Brake)
			{
				IsBegin_Brake=false;
				
				IsHasBrake=true;
				
				startBrakeTime=Time.realtimeSinceStartup;
			}
			
			if(IsHasBrake)
			{
				// Distance comes from the rigidbody speed, while the start and stop checks use
				// moto.speed.
				Brake_Dis+=moto.rigidbody.velocity.magnitude*Time.deltaTime;
			}
			
			if(IsHasBrake&&moto.speed<3)
			{
				IsHasBrake=false;
				
				Brake_Time=Time.realtimeSinceStartup-startBrakeTime;
				
				BrakeTimeUI.text="100--0km/h Time: "+Brake_Time.ToString("0.00")+"s";
				
				BrakeDisGUI.text="100--0km/h distance: "+Brake_Dis.ToString("00.00")+"m";

				Debug.LogWarning("100--0km/h Time: "+Brake_Time.ToString("0.00")+"s");
				
				Debug.LogWarning("100--0km/h distance: "+Brake_Dis.ToString("00.00")+"m");
			}
		
		}
		
		else
		{
			// Letting go of both brake keys cancels a run in progress.
			IsBegin_Brake=false;
			
			IsHasBrake=false;
		}
	}
}
