/*
 * Runs one bike on each physics step while a race is on. It fills the bike controller's steer,
 * accel and brake values from the play menu's tilt or touch input, or from the AI, and then turns
 * the controller's speed, gear and steer into crossfades of the rider's clips. init must run
 * first, because it looks up the controller, collider and AI, picks the paint and sets up the clip
 * layers. A crash switches off the controller and either the AI or the camera control, then
 * schedules renewDrive. renewDrive restores them and blinks the bike for three seconds while bike
 * layers ignore each other; reset does the same restore at once and cancels anything still
 * pending.
 */
using UnityEngine;
using UnityEngine.Serialization;

public class DalneroClass_MotoManager_ : MonoBehaviour 
{

	[HideInInspector,FormerlySerializedAs("motoCtrl")]public DalneroClass_MotoController_ MotoCtrl;//摩托车控制器
	[FormerlySerializedAs("motoCol"),HideInInspector]public DalneroClass_MotoCollider MotoCol;//摩托车碰撞
	[FormerlySerializedAs("motoAI"),HideInInspector]public DalneroClass_AIManager MotoAI;//摩托车AI
	[FormerlySerializedAs("playerCtrl")]public DalneroClass_PlayerControl_ playerCtrl_;//Player
	private Transform player;
	[FormerlySerializedAs("freezeCol")]public DalneroClass_SetColliderSize FreezeColl;//冻结碰撞
	[FormerlySerializedAs("rendersObj")]public GameObject[] Renders_Obj;//渲染
	[FormerlySerializedAs("boli")]public GameObject MotoBoli;//玻璃
	[FormerlySerializedAs("wheels")]public GameObject[] MotoWheels;//轮子
	[FormerlySerializedAs("motoBody")]public GameObject MotoBody;//车体
	/// <summary>
	/// Used only by index. init makes clips 4 and 5 loop at double speed and puts clips 8 and 9 on
	/// an additive layer above the rest.
	/// </summary>
	private string[] animationName = new string[]{"qibu","tingche","youzhuan","zuozhuan","daoche_you","daoche_zuo","guding","tingche_zhanli","jiasu","jiansu"};//动作
	
	[FormerlySerializedAs("crashAnimationTime")]public float crashAnimation_Time = 2.0f;//碰撞动作时间
	private Material motoSpecialMat;//摩托车材质
	public int colorIndex = 0;//颜色序号
	/// <summary>
	/// Set once clip 0 has played after a stop, so it plays once per start. It is cleared only when
	/// clip 1 plays at a standstill.
	/// </summary>
	private bool hasGo;
	/// <summary>
	/// isAddSpeed and isReduceSpeed are always set opposite to each other, so clip 8 or clip 9 is
	/// crossfaded once per change rather than on every step.
	/// </summary>
	private bool isAddSpeed;
	private bool isReduceSpeed;
	private PlayerState playerAnimState;//玩家动作状态
	
	//玩家动作状态
	private enum PlayerState
	{
		Stop = 0,
		NormalRide = 1,
		TurnLeft = 2,
		Back = 3,
		TurnRight = 4,
	}
	
	//解析动作
	private void animationControl() 
	{
		// At a speed of 2 or below, only the standstill branch runs. A gear above zero counts as
		// riding forward; any other gear takes the Back branch.
		if (MotoCtrl.speed > 2.0f) 
		{
			if (MotoCtrl.currentGear > 0) 
			{
				if (MotoCtrl.speed > 50) 
				{
					// A steer value within ±0.05 counts as straight, so small input jitter does
					// not switch lean clips. Each lean clip is crossfaded only when the state
					// changes.
					if (MotoCtrl.steer > 0.05f) 
					{
						if (playerAnimState != PlayerState.TurnRight) 
						{
							player.animation.CrossFade(animationName[2], 0.5f);
							playerAnimState = PlayerState.TurnRight;
						}	
					}
					else if (MotoCtrl.steer < -0.05f) 
					{
						if (playerAnimState != PlayerState.TurnLeft) 
						{
							player.animation.CrossFade(animationName[3], 0.5f);
							playerAnimState = PlayerState.TurnLeft;
						}
					}
					else  if (playerAnimState != PlayerState.NormalRide) 
					{
						player.animation.CrossFade(animationName[6], 1.0f);
						playerAnimState = PlayerState.NormalRide;
					}

					// Above a speed of 50, additive clip 8 is layered on; between 2 and 50, clip 9
					// takes its place. For example, speeding up from 40 to 55 crossfades clip 8
					// once and clears isReduceSpeed, so clip 9 plays again when the speed drops
					// below 50.
					if (!isAddSpeed) 
					{
						player.animation.CrossFade(animationName[8], 0.5f);
						isAddSpeed = true;
						isReduceSpeed = false;
					}
				}
				else 
				{

					if (!hasGo) 
					{
						hasGo = true;
						player.animation.CrossFade(animationName[0], 0.5f);
						if (playerAnimState == PlayerState.Stop) 
						{
							playerAnimState = PlayerState.NormalRide;
						}
					} 
					else if (playerAnimState != PlayerState.NormalRide) 
					{
						player.animation.CrossFade(animationName[6], 1.0f);
						playerAnimState = PlayerState.NormalRide;
					}
					
					if (!isReduceSpeed) 
					{
						player.animation.CrossFade(animationName[9], 0.5f);
						isReduceSpeed = true;
						isAddSpeed = false;
					}
				}
			}
			else if (MotoCtrl.speed > 1.0f) 
			{
				if (playerAnimState != PlayerState.Back) 
				{
					if (MotoCtrl.steer > 0) 
					{
						player.animation.CrossFade(animationName[4], 0.5f);
					}
					else 
					{
						player.animation.CrossFade(animationName[5], 0.5f);
					}
					playerAnimState = PlayerState.Back;
				}
			}
		}
		else 
		{
			// Stopping from Back plays clip 7 and sets Stop before the next check, so clip 1 is
			// skipped and hasGo keeps its value.
			if (playerAnimState == PlayerState.Back) 
			{
				player.animation.CrossFade(animationName[7], 0.5f);
				playerAnimState = PlayerState.Stop;
			}

			if (playerAnimState != PlayerState.Stop) 
			{
				player.animation.CrossFade(animationName[1], 0.5f);
				playerAnimState = PlayerState.Stop;
				hasGo = false;
			}
		}
	}
	
	//碰撞动作
	public void crashAnimation(Vector3 relativeVelocity ) 
	{
		// Freezes the bike in place: the collider is resized, the velocity is zeroed and the
		// controller's data, drag and mass centre are reset. The controller then stays disabled
		// until renewDrive or reset turns it back on.
		FreezeColl.enabled = false;
		FreezeColl.SetBoxCollider_Size(true);
		MotoCtrl.rigidbody.velocity = Vector3.zero;
		MotoCtrl.dalneroFunc_resetMotoCtrlData();
		MotoCtrl.dalneroFunc_SetAngularDrag();
		MotoCtrl.dalneroFunc_SetMassCenter();
		MotoCtrl.enabled = false;
		DalneroClass_AudioManager.instance.stop(AudioType.Shatu);	

		if(MotoCtrl.Engine_Audio!=null)
		{
			MotoCtrl.Engine_Audio.Stop();
		}
		if (MotoCtrl.isAI) 
		{
			MotoAI.enabled = false;
		}
		else 
		{
			DalneroClass_GameManager.instance.disableCameraControl(transform);			
		}
		player.animation.enabled = false;
		playerCtrl_. dalneroFunc_CrashStrike(relativeVelocity);
		// The method is called by its string name after crashAnimation_Time seconds, 2 by default.
		// reset's CancelInvoke drops this call if a reset comes first.
		Invoke("renewDrive", crashAnimation_Time);
	}
	
	private void FixedUpdate() 
	{
		// Runs in track-length test mode as well as in a started race. Input and clips are skipped
		// while isCrash is set.
		if (DalneroClass_GameManager.instance.testTrackLength || DalneroClass_GameManager.instance.startRace) 
		{
			if (!MotoCtrl.isCrash) 
			{
				setMotoCtrlData();
				animationControl();
			}
		}
	}
	
	//获取车控制器信息
	private void setMotoCtrlData() 
	{
		// Zeroed on every step, so a step with no input leaves the bike coasting with no brake.
		// The same happens on the AI step that first fetches the AI component.
		MotoCtrl.steer = 0;
		MotoCtrl.accel = 0;
		MotoCtrl.brake = false;
		
		if (!MotoCtrl.isAI)
		 {	
			if (DalneroClass_WholeData.IsGravity) 
			{
				// Both curves come from the Racing scene's GameManager. At a tilt ratio of 0.2 the
				// gravity curve returns its key value of 0.1, while the joystick curve's keys at
				// -1 and 1 return the ratio unchanged.
				MotoCtrl.steer = DalneroClass_GameManager.instance.gravityControlCurve.Evaluate(DalneroClass_PlayMenu.dalneroVib_direRatio);
			}
			else 
			{
				MotoCtrl.steer = DalneroClass_GameManager.instance.joyControlCurve.Evaluate(DalneroClass_PlayMenu.dalneroVib_direRatio);
			}
			MotoCtrl.accel = DalneroClass_PlayMenu.dalneroVib_RatioSpeed;
			MotoCtrl.brake = DalneroClass_PlayMenu.isHasBrake;
			
			if (DalneroClass_PlayMenu.instance.dalneroVib_isReducedSpeed && MotoCtrl.currentGear > 0) 
			{
				MotoCtrl.brake = true;
			}
		}
		else 
		{
			if (MotoAI == null) 
			{
				MotoAI = GetComponent<DalneroClass_AIManager>();
			}
			else 
			{
				MotoCtrl.steer = MotoAI.steerIndex;
				MotoCtrl.accel = MotoAI.accelIndex;
				MotoCtrl.brake = MotoAI.isCanBrake;
			}
		}
	}

	//开关车体
	private void hideBody() 
	{
		MotoBody.gameObject.SetActiveRecursively(false);
		playerCtrl_.dalneroVib_MeshPlayer.gameObject.active = false;
		
		if (!MotoCtrl.isAI) 
		{	
			if (DalneroClass_Shadow.instance != null)
			{
				DalneroClass_Shadow.instance.gameObject.SetActiveRecursively(false);
			}
		}
	} 
	
	private void activeBody() 
	{
		MotoBody.gameObject.SetActiveRecursively(true);
		playerCtrl_.dalneroVib_MeshPlayer.gameObject.active = true;
		if (!MotoCtrl.isAI) 
		{
			if (DalneroClass_Shadow.instance != null)
			{
				DalneroClass_Shadow.instance.gameObject.SetActiveRecursively(true) ;
			}
		}
	}
	
	private void setCollider() 
	{	
		// Collisions between the Moto and PlayerMoto layers stay off for three seconds after a
		// crash recovery, the same span as the blinking in renewDrive.
		Physics.IgnoreLayerCollision(LayerMask.NameToLayer("Moto"), LayerMask.NameToLayer("PlayerMoto"), true);	
		Invoke("activeCollider",3.0f);
	}
	
	public void activeCollider() 
	{
		Physics.IgnoreLayerCollision(LayerMask.NameToLayer("Moto"), LayerMask.NameToLayer("PlayerMoto"), false);
	}
	
	/// <summary>
	/// Must be called before the race updates begin, because FixedUpdate depends on MotoCtrl and
	/// player being set. Start calls it only in track-length test mode.
	/// </summary>
	public void init() 
	{
		MotoCtrl = transform.GetComponent<DalneroClass_MotoController_>();	
		MotoCol = transform.GetComponent<DalneroClass_MotoCollider>();
		MotoCol.MotoCtrl = MotoCtrl;
		if (MotoCtrl != null) 
		{	
			MotoCtrl.init();		
			if (MotoCtrl.isAI) 
			{
				MotoAI =transform.GetComponent<DalneroClass_AIManager>();
				MotoAI.motoCtrl = MotoCtrl;
				MotoAI.init();
			}
		}
		
		if(!MotoCtrl.isAI) colorIndex=4;
		playerCtrl_.dalneroFunc_setTexture(colorIndex); 
		
		if (DalneroClass_WholeData.IsGoodDevice) 
		{	
			// Applies only on good devices. motoAiIdx picks both the material and the texture: a
			// value of 3 loads materials/motoNormalShader3 and AllTexMoto[2], while 0 and 1 both
			// use AllTexMoto[0]. The texture is set on the shared material, so it reaches every
			// renderer that uses that material.
			motoSpecialMat=Resources.Load("materials/motoNormalShader"+motoAiIdx) as Material;
			for (int i =0; i<Renders_Obj.Length;i++)
			{
			Renders_Obj[i].renderer.sharedMaterial =motoSpecialMat;
			int motoAIindex=motoAiIdx-1;
			if(motoAIindex<0)  motoAIindex=0;
			Renders_Obj[i].renderer.sharedMaterial.mainTexture =DalneroClass_VersionManager.instance.AllTexMoto[motoAIindex];
			}
			
			
			//设置玻璃材质
			if(MotoBoli!=null)
			{
				Material boliMat = Resources.Load("materials/boli") as Material;
				MotoBoli.renderer.material = boliMat;
			}
		}

		player = playerCtrl_.transform;
		//设置动作参数
		for (int j = 0; j < animationName.Length; j++) 
		{
			if (j != 4 && j != 5) 
			{
				player.animation[animationName[j]].wrapMode = WrapMode.ClampForever;
			}
			else 
			{
				player.animation[animationName[j]].wrapMode = WrapMode.Loop;
				player.animation[animationName[j]].speed = 2.0f;
			}
			
			
			// Clips 8 and 9 sit on layer 2 and add on top of layer 1's riding pose, so speeding up
			// and slowing down play over a turn or a stop.
			if (j > 7) 
			{
				player.animation[animationName[j]].layer = 2;	
				player.animation[animationName[j]].blendMode = AnimationBlendMode.Additive;
			}
			else 
			{
				player.animation[animationName[j]].layer = 1;
				player.animation[animationName[j]].blendMode =  AnimationBlendMode.Blend;
			}
		}
		player.animation.CrossFade(animationName[1], 0.5f);
		isReduceSpeed = true;
	}
	
	//重启驾驶
	public void renewDrive() 
	{	
		MotoCtrl.isCrash = false;
		FreezeColl.SetBoxCollider_Size(false);
		player.animation.enabled = true;
		playerCtrl_.dalneroFunc_ReDrive();
		FreezeColl.enabled = true;
		MotoCtrl.enabled = true;
		MotoCtrl.dalneroFunc_SetAngularDrag();
		MotoCtrl.dalneroFunc_SetMassCenter();
		MotoCtrl.dalneroFunc_AfterCrashReset();
		MotoCol.IsInToCollision = false;
		if (MotoCtrl.isAI) 
		{
			if (MotoAI != null) 
			{
				MotoAI.enabled = true;
			}
		}
		else 
		{
			DalneroClass_GameManager.instance.enableCameraControl();
			DalneroClass_GameManager.instance.setToNormalScreen();
			DalneroClass_PlayMenu.instance. MenuEnableControl();
		}	

		setCollider();
		// Blinks the bike three times: it is hidden at 0.5, 1.5 and 2.5 seconds and shown at 1, 2
		// and 3. The bike therefore ends up visible just as setCollider's three-second window
		// ends.
		for (int i = 1;i<=3 ;i++) 
		{
			Invoke("hideBody", i-0.5f);
			Invoke("activeBody", i);
		}			
	}
	
	public void reset() 
	{
		if (MotoCtrl != null) 
		{
			MotoCtrl.reset();
			if ( MotoCtrl.isAI) 
			{
				MotoAI.reset_AI();	
			}
		}
		FreezeColl.reset();
		playerCtrl_.reset();
		player.animation.CrossFade(animationName[1], 0.5f);
		isReduceSpeed = true;
		// Cancels any pending renewDrive, blink or activeCollider call, so none of them fires into
		// the new race.
		CancelInvoke();


		MotoCtrl.isCrash = false;
		FreezeColl.SetBoxCollider_Size(false);
		player.animation.enabled = true;
		playerCtrl_.dalneroFunc_ReDrive();
		FreezeColl.enabled = true;
		MotoCtrl.enabled = true;
		MotoCtrl.dalneroFunc_SetAngularDrag();
		MotoCtrl.dalneroFunc_SetMassCenter();
		MotoCol.IsInToCollision = false;
		if (MotoCtrl.isAI) 
		{
			if (MotoAI != null) 
			{
				MotoAI.enabled = true;
			}
		}
		else 
		{
			DalneroClass_GameManager.instance.enableCameraControl();
			DalneroClass_GameManager.instance.setToNormalScreen();
		}		
		
		// Unlike renewDrive, collisions and visibility come back at once, and neither
		// AfterCrashReset nor the play menu's controls are called.
		activeCollider();
		activeBody();

		MotoCol.IsInToCollision = false;
	}			
	
	private void Start () 
	{
		if (DalneroClass_GameManager.instance.testTrackLength) 
		{
			init();
		}
	}
		
	/// <summary>
	/// Used as the suffix of the good-device material name and, minus one, as the AllTexMoto index.
	/// </summary>
	public int motoAiIdx=0;//摩托车Ai序号
}
