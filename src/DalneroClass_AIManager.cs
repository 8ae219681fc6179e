/****************************
******AI控制类，用于控制电脑车********************/
using UnityEngine;

using UnityEngine.Serialization;

public class DalneroClass_AIManager : MonoBehaviour {

		/// <summary>
		/// steerIndex always ends in the range -1 to 1, because calculateSteerAngle clamps it after
		/// scaling.
		/// </summary>
		[HideInInspector][FormerlySerializedAs("steer")]
		public float steerIndex = 0;
	/// <summary>
	/// accelIndex is set to targetAccelIndex on any step where no brake condition holds. On braking
	/// steps it keeps its last value, and the brake is signalled only through isCanBrake.
	/// </summary>
	[FormerlySerializedAs("accel")]
	[HideInInspector]
		public float accelIndex = 0;
	/// <summary>
	/// isCanBrake is rebuilt on every step by calculateSpeedCtrl, starting from the overspeed test.
	/// </summary>
	[FormerlySerializedAs("isBrake")]
	[HideInInspector]
	public bool isCanBrake = false;
	/// <summary>
	/// previousPoint and currentTargetCursor are copied from motoCtrl on every step by
	/// getTargetCursor.
	/// </summary>
	int previousPoint= 0;
	/// <summary>
	/// The middle, left and right lane arrays come from motoCtrl in init. The same index gives the
	/// same stretch of track in each lane, so switching lanes only changes which array is read.
	/// </summary>
	private Vector3[] mWayPoints;
	private Vector3[] lWayPoints;
	private Vector3[] rWayPoints;
	[HideInInspector]
	public DalneroClass_MotoController_ motoCtrl;
	[FormerlySerializedAs("brakeLayer")]
	public LayerMask brake_Layer;
	
	/// <summary>
	/// isBendRoad is indexed by waypoint. If the previous, current or two-ahead point is a bend,
	/// lanes are picked by getCurWayRoad instead of avoidObstacle.
	/// </summary>
	private bool[] isBendRoad;
	private Transform myTransform;
	private Rigidbody myRigidbody;
	
	
	int wayPointsCount;
	int currentTargetCursor = 1;
	
	/// <summary>
	/// next2Point wraps past the end of the track: with 40 points and cursor 39, it becomes 41 - 40
	/// = 1.
	/// </summary>
	int next2Point = 0;
	[FormerlySerializedAs("currentRoad")]
	public CurrentRoad curRoad = CurrentRoad.Mid;
	/// <summary>
	/// originRoad holds the lane read in init, which reset_AI restores.
	/// </summary>
	private CurrentRoad originRoad = CurrentRoad.Mid;
	/// <summary>
	/// pointLocalPos is the target waypoint in boxCol's local space: x is sideways and z is
	/// forward. Both feed the steer angle.
	/// </summary>
	Vector3 pointLocalPos = Vector3.zero;

	
	/// <summary>
	/// The overspeed brake triggers above aiMaxSpeed + 30, so 150 brakes above 180.
	/// </summary>
	public float aiMaxSpeed = 150;
	
	private Vector3 originPos = Vector3.zero;
	private Vector3 originAngle = Vector3.zero;
	[FormerlySerializedAs("stopSpeed")]
	public float stopSpeedIndex=1.0f;
	public float staticTime=1.0f;
	/// <summary>
	/// stopDeltaMove is compared with the squared movement per step, so 0.001 means about 0.032
	/// units.
	/// </summary>
	private float stopDeltaMove=0.001f;
	
	[FormerlySerializedAs("speedChange")]
	[HideInInspector]
	public bool speedChanged = false;
	
	[FormerlySerializedAs("targetAcccel")]
	public float targetAccelIndex = 1.0f;
	[FormerlySerializedAs("bendRoadTargetAccel")]
	public float bendRoadTargetAccelIndex = 0.5f;
	[FormerlySerializedAs("slowDownSteer")]
	public float slowDownSteerIndex = 0.8f;
	
	private Vector3 tempWayPoint = Vector3.zero;
	private Vector3 tempPos = Vector3.zero;
	
	private CurrentRoad tempRoad = CurrentRoad.Mid;
	
	[FormerlySerializedAs("roadInternal")]
	public float  roadInternalIndex = 30;
	
	[FormerlySerializedAs("distanceDiff")]
	public float  Diffdistance = -5;
	
	private float hasStopTime = 0;
	private Vector3 oldPos;
	
	/// <summary>
	/// startReset stays false until speed first exceeds 5, so a bike waiting at the start builds up
	/// no stop time.
	/// </summary>
	private bool startReset;
	private Vector3 deltaMove;
	public LayerMask roadLayer;
	public Transform boxCol;
	/// <summary>
	/// These renderers are hidden while resetAIPos moves the bike.
	/// </summary>
	private MeshRenderer[] renders;
	private RaycastHit hit;
	private Vector3 tempTarget;
	private Vector3 tempPrevious;
	private Vector3 tempPosInReset;
	
	private Vector2 motoPos;
	private Vector2 previousToMoto;
	private Vector2 targetToPrevious;
	
	private float motoToPreviousDis;
	private float previousToCurrentDis;
	private float isoToPreviousDis;

	private float targetAngle;
	private float tempSteerAngle;
	private float wantedSteer;

	public float steerLerpSpeed=0.5f;
	[FormerlySerializedAs("benRoadSpeedRatio")]
	[HideInInspector]
	public float benRoadSpeedRatioIndex = 0.8f;

    public LayerMask motoLayer;
	/// <summary>
	/// brakeDis is chosen by getRayDis from the current speed band.
	/// </summary>
	private float brakeDis = 10;
	[FormerlySerializedAs("lowBrakeDis")]
	public float lowBrake_Dis = 10;
	[FormerlySerializedAs("mediumBrakeDis")]
	public float mediumBrake_Dis = 15;
	[FormerlySerializedAs("highBrakeDis")]
	public float highBrake_Distance = 30;
	/// <summary>
	/// notBrake is true for 10 seconds after init or reset_AI, until SetCanBrake_ runs. While it is
	/// true, obstacle avoidance, bend lane choice and every brake except overspeed are off.
	/// </summary>
	private bool notBrake = true;
	
	/// <summary>
	/// These three arrays are indexed by difficulty - 1, so difficulty must be 1 to 3. For
	/// difficulty 2: a lead of 1.5 or more slows the bike; a lead from -1 (exclusive) to -0.5 gives
	/// normal top speed; -1 or less boosts it. Between -0.5 and 1.5 the cap is left unchanged.
	/// </summary>
	private float[] startReduceSpeedIndex = new float[3]{0.1f,1.5f,2};
	private float[] startRemainSpeedIndex = new float[3]{-1,-0.5f,-0.2f};
	private float[] startAddSpeedIndex = new float[3]{-2,-1,-0.6f};
	
	[HideInInspector]
	public float  speedChangeRatio = 0.2f;
	
	/// <summary>
	/// rayForwardDis is brakeDis + 10, so a bike ahead is seen before the brake ray reaches it.
	/// </summary>
	float rayForwardDis = 0;
	private bool noForwardMoto = true;
	
	/// <summary>
	/// isChangeRoad marks a lane change in progress, and willChangeRoad makes AlterRoad run once
	/// per change. cannotChangeRoad records that every candidate lane was blocked.
	/// </summary>
	private bool isChangeRoad = false;
	Vector3 tempTargetInOA = Vector3.zero;
	Vector3 tempPreviousInOA = Vector3.zero;
	private bool cannotChangeRoad = false;
	private bool willChangeRoad = true;
	/// <summary>
	/// Ray lengths are set first because both the lane logic and speed control use them. Steering
	/// reads pointLocalPos, which FixedUpdate computed before this call, so a lane picked here
	/// affects steering from the next step.
	/// </summary>
	public void EnemyAI()
	{
		getRayDis();
		// On bends, the lane is re-chosen only when no bike is ahead and no change is running.
		if(isBendRoad[next2Point]||isBendRoad[currentTargetCursor]||isBendRoad[previousPoint]){
			if(noForwardMoto&&!isChangeRoad){
				getCurWayRoad();
			}
		}
		else{
			avoidObstacle();
		}
		calculateSteerAngle();
		calculateSpeedCtrl();
	}
	
	/// <summary>
	/// After the grace period, a bike hit by the forward ray starts a lane change, and AlterRoad
	/// picks the new lane once. On later steps the change is cleared when a bike lies on the
	/// current lane's previous-to-target segment.
	/// </summary>
	private void avoidObstacle(){
		
		if(!notBrake){
			if(!isChangeRoad){
				if(Physics.Raycast(myTransform.position+Vector3.up*0.5f,myTransform.forward,rayForwardDis,motoLayer)){
					isChangeRoad = true;
					willChangeRoad = true;
					noForwardMoto = false;
				}
				else{
					noForwardMoto = true;
				}
			}
			if(isChangeRoad){
				if(willChangeRoad){
					willChangeRoad = false;
					AlterRoad();
				}
				if(!cannotChangeRoad){
					tempTargetInOA = getCurWayTarget();
					tempPreviousInOA = getPreviousPoint();
					if(ExistMoto(tempPreviousInOA+Vector3.up*0.5f,tempTargetInOA+Vector3.up*0.5f)){
						isChangeRoad = false;
					}
				}
			}
		}
	}
	
	
	/// <summary>
	/// brakeLogic schedules SetCanBrake_ by name after 10 seconds, so the string must match that
	/// method.
	/// </summary>
	void brakeLogic(){
		notBrake = true;
		Invoke("SetCanBrake_",10);
	}
	
	
	
	void calculateSpeedCtrl()
	{
		// Example: with aiMaxSpeed 150, a speed of 181 brakes and 180 does not.
		if(motoCtrl.speed>(aiMaxSpeed+30)){
			isCanBrake = true;
		}
		else{
			isCanBrake = false;
		}

		// When AlterRoad found every lane blocked, the change is dropped, and the bike brakes once
		// the grace period is over.
		if(isChangeRoad&&cannotChangeRoad)
		{
			isChangeRoad = false;
			if(!notBrake)
			{
				isCanBrake = true;
			}
		}
		
		if(!notBrake)
		{
			if(Physics.Raycast(myTransform.position+Vector3.up*0.5f,myTransform.forward,brakeDis,brake_Layer))
			{
					isCanBrake = true;
			}
			if(Mathf.Abs(steerIndex)>slowDownSteerIndex&&motoCtrl.speed> motoCtrl.motoMaxSpeed*benRoadSpeedRatioIndex)
			{
				isCanBrake = true;
			}
		}
		if(!isCanBrake)
		{
			
			accelIndex = targetAccelIndex;
		}
		// The cap rules apply in priority order. The player going the wrong way caps this bike at
		// 20, then a lean sets the bend cap, then the catch-up rule applies.
		if(DalneroClass_GameManager.instance.playerMoto.isWrongDirection)
		{
			motoCtrl.currentMaxSpeed = 20;
		}
		else if((myTransform.eulerAngles.z<90&&myTransform.eulerAngles.z>10)||(myTransform.eulerAngles.z>300&&myTransform.eulerAngles.z<350))
		{
			motoCtrl.currentMaxSpeed = motoCtrl.motoMaxSpeed*benRoadSpeedRatioIndex;
		}
		else if(speedChanged)
		{
			
			
			ChangeMax_Speed();
		}	
	}
	
	void calculateSteerAngle()
	{
		// Atan2(x, z) gives the signed angle from forward to the target: x = 1, z = 1 gives 45
		// degrees.
		targetAngle = Mathf.Atan2(pointLocalPos.x,pointLocalPos.z) * Mathf.Rad2Deg;
		// Example: MaxSteerAngle 30 and speed 90 give a factor of 3. With steerRatio 1, a
		// 45-degree target gives 45 × 3 / 30 = 4.5, which is clamped to 1.
		tempSteerAngle = Mathf.Clamp(motoCtrl.speed/motoCtrl.MaxSteerAngle,1,motoCtrl.MaxSteerAngle);
		steerIndex = targetAngle *tempSteerAngle/ (motoCtrl.MaxSteerAngle * motoCtrl.steerRatio);
		steerIndex = Mathf.Clamp(steerIndex,-1,1);
	}
	
	/// <summary>
	/// 内圈增加速度
	/// </summary>
	private void ChangeMax_Speed()
	{
		// A positive index means this bike has passed more points than the player.
		float index = getPointIndexToPlayer();
		if(index>=startReduceSpeedIndex[DalneroClass_GameManager.instance.difficulty-1])
		{
			motoCtrl.currentMaxSpeed = motoCtrl.motoMaxSpeed*(1-speedChangeRatio);
		}
		else if(index<=startRemainSpeedIndex[DalneroClass_GameManager.instance.difficulty-1]&&index>startAddSpeedIndex[DalneroClass_GameManager.instance.difficulty-1])
		{
			motoCtrl.currentMaxSpeed = motoCtrl.motoMaxSpeed;
		}
		else if(index<=startAddSpeedIndex[DalneroClass_GameManager.instance.difficulty-1])
		{
			motoCtrl.currentMaxSpeed = motoCtrl.motoMaxSpeed*(1+speedChangeRatio);
		}
	}
	
	
	
	/// <summary>
	/// From a side lane only the middle lane is tried; from the middle, left is tried before right.
	/// Each candidate is tested along its previous-to-target segment, raised 0.5.
	/// </summary>
	private void AlterRoad()
	{
		
		switch(curRoad)
		{
		case CurrentRoad.Right:
			if(!ExistMoto(mWayPoints[previousPoint]+Vector3.up*0.5f,mWayPoints[currentTargetCursor]+Vector3.up*0.5f))
			{
				cannotChangeRoad = false;
				curRoad = CurrentRoad.Mid;
			}
			else{
				cannotChangeRoad = true;
			}
			break;
		case CurrentRoad.Mid:
			
			if(!ExistMoto(lWayPoints[previousPoint]+Vector3.up*0.5f,lWayPoints[currentTargetCursor]+Vector3.up*0.5f))
			{
				cannotChangeRoad = false;
				curRoad = CurrentRoad.Left;
			}
			else
			{
				if(!ExistMoto(rWayPoints[previousPoint]+Vector3.up*0.5f,rWayPoints[currentTargetCursor]+Vector3.up*0.5f))
				{
					cannotChangeRoad = false;
					curRoad = CurrentRoad.Right;
				}
				else{
					cannotChangeRoad = true;
				}
			}
			
			break;
		case CurrentRoad.Left:
			if(!ExistMoto(mWayPoints[previousPoint]+Vector3.up*0.5f,mWayPoints[currentTargetCursor]+Vector3.up*0.5f))
			{
				cannotChangeRoad = false;
				curRoad = CurrentRoad.Mid;
			}
			else{
				cannotChangeRoad = true;
			}
			break;
		}
	}
	
	Vector3 direction;
	float distance;
	/// <summary>
	/// ExistMoto casts along the segment and one unit past dest. It reuses the direction and
	/// distance fields.
	/// </summary>
	private bool ExistMoto(Vector3 origin,Vector3 dest)
	{
		direction = dest-origin;
		distance = Vector3.Distance(origin,dest)+1;
		direction.Normalize();
		return Physics.Raycast(origin,direction,distance,motoLayer);
	}
	
	/// <summary>
	/// Logic runs only after startRace, in this order: cursors, local target, stuck recovery, fall
	/// recovery, then steering and speed.
	/// </summary>
	void FixedUpdate()
	{
		if(DalneroClass_GameManager.instance.startRace)
		{
			getTargetCursor();
			setTargetPointPosInMoto();
			if(ISneedResetAI())
			{
				resetAIPos();
			}
			// A bike below y = -1000 is put back at its start pose, 0.1 up, with zero velocity.
			if(needSetToOriginPos()){
				myRigidbody.velocity = Vector3.zero;
				myRigidbody.angularVelocity = Vector3.zero;
				myTransform.eulerAngles = originAngle;
				myRigidbody.position = originPos+Vector3.up*0.1f;
			}
			EnemyAI();
		}
	}
	
	/// <summary>
	/// Lane choice here runs only after the grace period, and only while the target is at least 10
	/// units away. tempRoad persists between calls, so if no branch sets it, the last candidate is
	/// checked again.
	/// </summary>
	public void getCurWayRoad()
	{
		
		if(!notBrake)
		{
			getCurWayTarget();
			
			float paDis = 0;
			switch(curRoad)
			{
			case CurrentRoad.Right:
				paDis = Vector3.Distance(myTransform.position,rWayPoints[currentTargetCursor]);
				break;
			case CurrentRoad.Mid:
				paDis = Vector3.Distance(myTransform.position,mWayPoints[currentTargetCursor]);
				break;
			case CurrentRoad.Left:
				paDis = Vector3.Distance(myTransform.position,lWayPoints[currentTargetCursor]);
				break;
			}
			if(paDis>= 10)
			{
				switch(curRoad)
				{
				case CurrentRoad.Right:
					// Here dL, dM and dR are the squared distances to the lane targets. From the
					// right lane: if left is not clearly closer than middle, choose middle when it
					// is clearly closer than right; otherwise choose left. Example with Diff -5:
					// dL 100 and dM 110 give -10, so left is clearly closer.
					if((lWayPoints[currentTargetCursor]-myTransform.position).sqrMagnitude-(mWayPoints[currentTargetCursor] - myTransform.position).sqrMagnitude>=Diffdistance)
					{
						if((mWayPoints[currentTargetCursor]-myTransform.position).sqrMagnitude-(rWayPoints[currentTargetCursor] - myTransform.position).sqrMagnitude<Diffdistance)
						{
							// A side ray toward the bike's left, flattened to horizontal, must hit
							// no bike before a candidate is set.
							if(!Physics.Raycast(myTransform.position+Vector3.up*0.5f,new Vector3(-myTransform.right.x,0,-myTransform.right.z),roadInternalIndex,motoLayer))
							{
								tempRoad = CurrentRoad.Mid;
							}
						}
					}
					else
					{
						if(!Physics.Raycast(myTransform.position+Vector3.up*0.5f,new Vector3(-myTransform.right.x,0,-myTransform.right.z),roadInternalIndex,motoLayer))
						{
							tempRoad = CurrentRoad.Left;
						}
					}
					break;
				case CurrentRoad.Mid:
					// From the middle lane, left is chosen when it is clearly closer and right is
					// not, otherwise right. Each is checked with a ray toward that side.
					if((rWayPoints[currentTargetCursor]-myTransform.position).sqrMagnitude-(mWayPoints[currentTargetCursor] - myTransform.position).sqrMagnitude>=Diffdistance)
					{
						if((lWayPoints[currentTargetCursor]-myTransform.position).sqrMagnitude-(mWayPoints[currentTargetCursor] - myTransform.position).sqrMagnitude<Diffdistance)
						{
							if(!Physics.Raycast(myTransform.position+Vector3.up*0.5f,new Vector3(-myTransform.right.x,0,-myTransform.right.z),roadInternalIndex,motoLayer))
							{
								tempRoad = CurrentRoad.Left;
							}
						}
					}
					else
					{
						if(!Physics.Raycast(myTransform.position+Vector3.up*0.5f,new Vector3(myTransform.right.x,0,myTransform.right.z),roadInternalIndex,motoLayer))
						{
							tempRoad = CurrentRoad.Right;
						}
					}
					break;
				case CurrentRoad.Left:
					// From the left lane, middle is chosen when it is clearly closer and right is
					// not, otherwise right.
					if((rWayPoints[currentTargetCursor]-myTransform.position).sqrMagnitude-(mWayPoints[currentTargetCursor] - myTransform.position).sqrMagnitude>=Diffdistance)
					{
						if((mWayPoints[currentTargetCursor]-myTransform.position).sqrMagnitude-(lWayPoints[currentTargetCursor] - myTransform.position).sqrMagnitude<Diffdistance)
						{
							if(!Physics.Raycast(myTransform.position+Vector3.up*0.5f,new Vector3(myTransform.right.x,0,myTransform.right.z),roadInternalIndex,motoLayer))
							{
								tempRoad = CurrentRoad.Mid;
							}
						}
					}
					else
					{
						if(!Physics.Raycast(myTransform.position+Vector3.up*0.5f,new Vector3(myTransform.right.x,0,myTransform.right.z),roadInternalIndex,motoLayer))
						{
							tempRoad = CurrentRoad.Right;
						}
					}
					break;
				}
				
				// A candidate becomes curRoad only if its previous-to-target segment has no bike
				// on it.
				switch(tempRoad)
				{
				case CurrentRoad.Right:
					if(!ExistMoto(rWayPoints[previousPoint]+Vector3.up*0.5f,rWayPoints[currentTargetCursor]+Vector3.up*0.5f)){
					curRoad = tempRoad;
					}
					
					break;
				case CurrentRoad.Mid:
					if(!ExistMoto(mWayPoints[previousPoint]+Vector3.up*0.5f,mWayPoints[currentTargetCursor]+Vector3.up*0.5f)){
					curRoad = tempRoad;
					}
					
					break;
				case CurrentRoad.Left:
					if(!ExistMoto(lWayPoints[previousPoint]+Vector3.up*0.5f,lWayPoints[currentTargetCursor]+Vector3.up*0.5f)){
					curRoad = tempRoad;
					}
					
					break;
				}
			}
		}
	}
	
	/// <summary>
	/// getCurWayTarget falls back to the middle lane if curRoad matches no case.
	/// </summary>
	Vector3 getCurWayTarget()
	{
		tempWayPoint = mWayPoints[currentTargetCursor];
		switch(curRoad)
		{
		case CurrentRoad.Right:
			tempWayPoint = rWayPoints[currentTargetCursor];
			break;
		case CurrentRoad.Mid:
			tempWayPoint = mWayPoints[currentTargetCursor];
			break;
		case CurrentRoad.Left:
			tempWayPoint = lWayPoints[currentTargetCursor];
			break;
		}
		return tempWayPoint;
	}
	
	
	/// <summary>
	/// The difference is this bike's passed-point value minus the player's, as reported by the game
	/// manager.
	/// </summary>
	float getPointIndexToPlayer()
	{
		float myIndex = DalneroClass_GameManager.instance.getAIPassePoint(motoCtrl.currentLoadID);
		float playerIndex = DalneroClass_GameManager.instance.getAIPassePoint(DalneroClass_GameManager.instance.playerLoadID);
		return myIndex-playerIndex;
	}
	
	
	Vector3 getPreviousPoint()
	{
		tempWayPoint = mWayPoints[previousPoint];
		switch(curRoad)
		{
		case CurrentRoad.Right:
			tempWayPoint = rWayPoints[previousPoint];
			break;
		case CurrentRoad.Mid:
			tempWayPoint = mWayPoints[previousPoint];
			break;
		case CurrentRoad.Left:
			tempWayPoint = lWayPoints[previousPoint];
			break;
		}
		return tempWayPoint;
	}
	
	/// <summary>
	/// Speeds below 50 use the low distance and above 100 the high one. Exactly 50 or 100 uses the
	/// medium distance.
	/// </summary>
	private void getRayDis()
	{
		if(motoCtrl.speed<50)
		{
			brakeDis = lowBrake_Dis;
		}
		else if(motoCtrl.speed>100)
		{
			brakeDis = highBrake_Distance;
		}
		else{
			brakeDis = mediumBrake_Dis;
		}
		rayForwardDis = brakeDis+10;
	}
	/// <summary>
	/// The cursors are left unchanged while motoCtrl is null.
	/// </summary>
	private void getTargetCursor()
	{
		
		if(motoCtrl!=null)
		{
			currentTargetCursor = motoCtrl.currentTargetCursor;
			previousPoint = motoCtrl.previousTargetCursor;
			next2Point = currentTargetCursor + 2;
			if(next2Point >= wayPointsCount)
			{
				next2Point -=  wayPointsCount;
			}
		}
	}
	
	/// <summary>
	/// init must run before the first race step, because FixedUpdate uses the transform, rigidbody
	/// and lane arrays set here. It also starts the 10-second grace period and records the start
	/// pose used by the reset and fall rules.
	/// </summary>
	public void init()
	{
		myTransform = transform;
		myRigidbody = rigidbody;
		brakeLogic();
		willChangeRoad = true;
		originPos = myTransform.position;
		originAngle = myTransform.eulerAngles;
		steerIndex = 0;
		accelIndex = 0;
		isCanBrake = false;
		pointLocalPos = Vector3.zero;
		renders = myTransform.GetComponentsInChildren<MeshRenderer>();
		if(motoCtrl == null)
		{
			motoCtrl = transform.GetComponent<DalneroClass_MotoController_>();
		}
		getTargetCursor();
		mWayPoints = motoCtrl.mWayPoints;
		lWayPoints = motoCtrl.lWayPoints;
		rWayPoints = motoCtrl.rWayPoints;
		wayPointsCount = motoCtrl.wayPointsCount;
		isBendRoad = new bool[wayPointsCount];
		isBendRoad = motoCtrl.isBendRoad;
		originRoad = curRoad;
	}
	
	/// <summary>
	/// Stop time builds up while the bike is slow or barely moving, but only after startReset.
	/// Example: with staticTime 1 and a 0.02-second fixed step, it takes 50 consecutive stopped
	/// steps.
	/// </summary>
	private bool ISneedResetAI()
	{
		if(!startReset&&motoCtrl.speed>5)
		{
			startReset = true;
		}
		deltaMove = myTransform.position-oldPos;
		oldPos = myTransform.position;
		if(motoCtrl.speed<stopSpeedIndex||deltaMove.sqrMagnitude<stopDeltaMove)
		{
			if(startReset)
			{
				hasStopTime += Time.deltaTime;
			}
			else{
				hasStopTime = 0;
			}
			
		}
		else{
			hasStopTime = 0;
		}
		return (hasStopTime>=staticTime?true:false);
	}
	
	private bool needSetToOriginPos()
	{
		return myTransform.position.y<-1000;
	}
	
	/// <summary>
	/// CancelInvoke drops any pending SetCanBrake_ before brakeLogic schedules a new one. This
	/// restores the start pose and lane and clears all steering and lane-change state.
	/// </summary>
	public void reset_AI()
	{
		CancelInvoke();
		
		brakeLogic();
		curRoad = originRoad;
		currentTargetCursor = 1;
		previousPoint = 0;
		steerIndex = 0;
		accelIndex = 0;
		isCanBrake = false;
		pointLocalPos = Vector3.zero;
		myTransform.position = originPos;
		myTransform.eulerAngles = originAngle;
		startReset= false;
		noForwardMoto = true;
		isChangeRoad = false;
		willChangeRoad = true;
		cannotChangeRoad = false;
	}
	
	/// <summary>
	/// The bike's horizontal position is projected onto the previous-to-target segment. Example:
	/// previous (0,0), target (10,0), bike (4,3) gives distance 5 and cosine 0.8, so 4, t = 0.4.
	/// Lerp clamps t, so a bike past either end lands on that end.
	/// </summary>
	private void resetAIPos()
	{
		tempTarget = getCurWayTarget();
		tempPrevious = getPreviousPoint();
		hasStopTime = 0;
		motoPos = DalneroClass_PTools_.Vector3ToVector2_ExceptY(myTransform.position);
		previousToMoto = motoPos-DalneroClass_PTools_.Vector3ToVector2_ExceptY(tempPrevious);
		targetToPrevious = DalneroClass_PTools_.Vector3ToVector2_ExceptY(tempTarget-tempPrevious);
		motoToPreviousDis = Vector2.Distance(motoPos,DalneroClass_PTools_.Vector3ToVector2_ExceptY(tempPrevious));
		previousToCurrentDis = Vector2.Distance(DalneroClass_PTools_.Vector3ToVector2_ExceptY(tempPrevious),DalneroClass_PTools_.Vector3ToVector2_ExceptY(tempTarget));
		isoToPreviousDis = (Mathf.Cos(Vector2.Angle(previousToMoto,targetToPrevious)*Mathf.Deg2Rad)*motoToPreviousDis);
		tempPosInReset = Vector3.Lerp(tempPrevious,tempTarget,isoToPreviousDis/(previousToCurrentDis));
		for (int i = 0; i < renders.Length; i++) {
			renders[i].enabled = false;
		}
		
		myTransform.position = tempPosInReset + Vector3.up;
		// A ray cast 10 units down from one unit up places the bike 0.1 above the road surface.
		if(Physics.Raycast(myTransform.position,-Vector3.up,out hit,10,roadLayer))
		{
			myTransform.position = hit.point+Vector3.up*0.1f;
		}
		Vector3 targetInFun = tempTarget;
		// If anything lies within brakeDis toward the target, the bike faces the previous point
		// instead.
		if(Physics.Raycast(myTransform.position+Vector3.up,tempTarget - myTransform.position,brakeDis)){
			targetInFun = tempPrevious;
		}
		myTransform.LookAt(targetInFun);
		
		myRigidbody.velocity = Vector3.zero;
		myRigidbody.angularVelocity = Vector3.zero;
		for (int i = 0; i < renders.Length; i++) {
			renders[i].enabled = true;
		}
	}
	
	void SetCanBrake_()
	{
		notBrake = false;
	}
	
	/// <summary>
	/// The target is taken into boxCol's space, not the bike root's, for steering.
	/// </summary>
	private void setTargetPointPosInMoto()
	{
		tempWayPoint = getCurWayTarget();
		tempPos = boxCol.InverseTransformPoint(tempWayPoint);
		pointLocalPos = tempPos;
	}
}
