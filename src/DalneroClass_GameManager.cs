/*
 * Sets up and runs one motorbike race scene. In Start it loads the track and bikes and sorts each
 * track slot into an AI bike or the player's bike. It then sets AI models, colours and torque,
 * works out the time-trial allowance, and prepares the cameras and UI. Each frame it ranks the six
 * slots by waypoint progress and applies the current play method's rules (knockout eliminations,
 * time-trial countdown or lap count), ending the race through setState(GameState.Complete). Other
 * scripts reach it through the static instance, and most settings are read from the static
 * DalneroClass_WholeData. startCountTime drives the countdown with Invoke, and reset rewinds the
 * fields and reschedules the countdown for a retry.
 */
using UnityEngine;

using System.Collections.Generic;
using System;

public class DalneroClass_GameManager : MonoBehaviour
{

    [HideInInspector]
    public Camera mainCamera;

    DalneroClass_SmoothFollow cameraFollow;
    DalneroClass_SmoothLookatObj cameraLookat;

    [HideInInspector]
    public int trackID;
    [HideInInspector]
    public int playerMotoID;
    [HideInInspector]
    public int playerLoadID;

    /// <summary>
    /// Fixes the size of every per-slot array here at six; the ranking code reads all six motoCtrl
    /// entries each frame, so each must hold a controller once Start has run.
    /// </summary>
    public const int motoNum = 6;
    public const int EndCountShowAds = 1;
    [HideInInspector]
    public int[] aiMotoID;

    public static bool debugMode;
    
    [HideInInspector]
    public bool startRace;
	//when race begin
    public int startRaceTime = 3;
    /// <summary>
    /// When false, Start skips AI slots and does not fill their motoCtrl and motoTransform entries.
    /// </summary>
    public bool loadAI = true;

    #region speed&pos calculate in run MODE
    public DalneroClass_MotoController_[] motoCtrl=new DalneroClass_MotoController_[motoNum];
    Transform[] motoTransform = new Transform[motoNum];
    /// <summary>
    /// Per-slot progress, copied each frame from each controller's hasPassedPoint; slots that tie
    /// also get a 0 to 1 fraction added so the tie can be broken.
    /// </summary>
    float[] hasPassPoint = new float[motoNum];
    /// <summary>
    /// 1-based place for each load slot; slots with equal progress share a place, so a place number
    /// can be skipped.
    /// </summary>
    public int[] rank = new int[motoNum];
	#endregion
	
	#region game settings
    public AnimationCurve gravityControlCurve;
    public AnimationCurve joyControlCurve;
    #endregion 
	
	#region debug mode
    public int trackIDForDebug;
    public int playerMotoIDForDebug;
    #endregion

    public bool testTrackLength;

	
    [HideInInspector]
    public bool hasComplete;

    #region mini point 
    /// <summary>
    /// Seconds between knockout eliminations; in normal race types Start overwrites it with the
    /// level's timePerKnockOut.
    /// </summary>
    public float knockOutTime = 10.0f;
    /// <summary>
    /// Time since the last elimination; it is cleared on each elimination and by reset.
    /// </summary>
    public float knockOutPassedTime = 0.0f;
    public float knockOutLeftTime = 10.0f;
    /// <summary>
    /// The place that is eliminated next. It starts at six so that last place goes first, and it
    /// drops by one after each AI bike is removed.
    /// </summary>
    public int nextKnockOutRank=motoNum;
    /// <summary>
    /// Marks slots that are already out, so a later interval cannot pick the same slot again.
    /// </summary>
    public bool[] hasKnockOut=new bool[motoNum];
    public Transform[] miniPoint;
    #endregion

    public UIRoot thisRoot;

    [HideInInspector]
    public float levelTime=0.0f;

    void Awake()
    {
        // Publishes this component as the shared instance in Awake, so other scripts can reach it
        // before any Start runs.
        instance=this;
    }

    void OnDestroy()
    {
        // Clears the static so that nothing keeps using this manager after it is destroyed.
        instance = null;
    }

   static  public  DalneroClass_GameManager instance=null;
    #region audio

    public AudioSource engineAudio;
    #endregion

    public static  int endCount=0;

    /// <summary>
    /// Set once in Start from real time, which ignores timeScale; reset leaves it unchanged.
    /// </summary>
    public static float startTime=0.0f;

    #region playtypenormal
    
	#endregion
	#region playtype time trail
	/// <summary>
	/// Seconds left in a time trial. Start and reset recompute it, and Update counts it down and
	/// fails the race once it drops below zero.
	/// </summary>
	public float timeTrailTimeLeft=60;
	
	#endregion
    #region camera
    public Transform uiCamera;

    /// <summary>
    /// Turns off the look-at script but keeps the follow script, which shakes around the given
    /// bike. These camera methods use components that Start fetches, so Start must have run first.
    /// </summary>
    public void disableCameraControl(Transform player)
    {
        cameraLookat.enabled = false;
        enableCameraShake(player);
        mainCamera.fieldOfView = 60.0f;
    }

    /// <summary>
    /// Undoes disableCameraControl: both scripts run again, and the follow position is
    /// re-initialised with hasInitNormalPos cleared first.
    /// </summary>
    public void enableCameraControl()
    {
        cameraFollow.enabled = true;
        cameraLookat.enabled = true;
        cameraFollow.hasInitNormalPos = false;
        mainCamera.fieldOfView = 60.0f;
        cameraFollow.InitPos();
    }

    public void enableCameraShake(Transform player)
    {
        cameraFollow.startShake(player);
        mainCamera.fieldOfView = 60.0f;
    }
    #endregion

    public int aiID;

    /// <summary>
    /// Rotates aiTorqueRatio left by one place, so {1.2, 1.1, 1.0} becomes {1.1, 1.0, 1.2}.
    /// </summary>
    private void changeAiMotoTorque()
    {
        float firstRatio = aiTorqueRatio[0];
        for (int i = 0; i < (aiTorqueRatio.Length - 1); i++)
        {
            aiTorqueRatio[i] = aiTorqueRatio[i + 1];
        }
        aiTorqueRatio[aiTorqueRatio.Length - 1] = firstRatio;
    }
    void Start()
    {
        // aiID is the moto model every AI bike rides. It comes from the level number, or from the
        // player's own moto in a time trial.
        aiID = generateAIid();
        //if is timetrail,ai is the same as player.
        if(DalneroClass_WholeData.Cur_PlayMethod==PlayMethod.TimeTrail){
            aiID = DalneroClass_WholeData.CurPlayerMotoId;
        }
        isFailed = false;
        // difficulty later indexes timeExtraAddWithDifficult as difficulty - 1, so it must lie in
        // 1..3; non-normal race types always use 3.
        if (DalneroClass_WholeData.Cur_RaceType == RaceType.Normal)
        {
            difficulty = DalneroClass_WholeData.CurLevel.difficulty;
        }
        else
        {
            difficulty = 3; 
        }
        DalneroClass_WholeData.unlockNextLv_Success=false;
        startTime=Time.realtimeSinceStartup;
        // Track-length testing stops here once the play menu is set up; none of the bikes, cameras
        // or UI below get prepared.
        if (testTrackLength)
        {
            DalneroClass_PlayMenu.instance.init();
            return;
        }


        // Both branches give aiMotoID the list 0..5; they differ only in where the track and
        // player moto come from.
        if (debugMode)
        {
            aiMotoID = new int[motoNum];
            for(int i=0;i<aiMotoID.Length;i++){
                aiMotoID[i]=i;
            }
            trackID = trackIDForDebug;
            playerMotoID = playerMotoIDForDebug;
        }
        else
        {
            trackID = DalneroClass_WholeData.CurTrack_Id;
            playerMotoID = DalneroClass_WholeData.CurPlayerMotoId;
            aiMotoID = new int[motoNum];
            for (int i = 0; i < aiMotoID.Length; i++)
            {
                aiMotoID[i] = i;
            }
        }
		#region loading game play scene
        //载入场景
        DalneroClass_GameSceneLoader.loadScene(trackID, playerMotoID, aiMotoID,DalneroClass_WholeData.IsGoodDevice);
        #region loading skin
        //skin 

        if (DalneroClass_WholeData.CurCorlourIndex > 0)
            colorIndex.Add(DalneroClass_WholeData.CurCorlourIndex-1);
        else
            colorIndex.Add(DalneroClass_WholeData.CurCorlourIndex+1);
        // colorIndex starts with the colour next to the player's: one below, or one above when the
        // player uses colour 0. This loop then draws three more random colours, rejecting the
        // player's colour and any colour already chosen, and i-- repeats a rejected draw. It ends
        // only if at least three such colours remain. For example, with colours 0..4 and player
        // colour 2, the list starts at 1 and must end up with 0, 3 and 4.
        for (int i = 0; i < motoNum/2; i++)
        {
            int j = 0;
            int tmpInt = UnityEngine.Random.Range(0, DalneroClass_WholeData.MotoColourCount);
            for (j = 0; j < colorIndex.Count; j++)
            {
                if(tmpInt == DalneroClass_WholeData.CurCorlourIndex)
                {
                    break;
                }
                if (tmpInt == colorIndex[j])
                {
                    break;
                }

            }
            if(j==colorIndex.Count)
            {
                colorIndex.Add(tmpInt);
            }
            else
            {
                i--;
            }
        }
        // Repeats the first colour so the list holds five entries, read by load slot for AI bikes.
        colorIndex.Add(colorIndex[0]);

        #endregion loading skin
        #endregion

        //ui cam
        uiCamera.position = DalneroClass_TrackData.All_Track[DalneroClass_WholeData.CurTrack_Id].uiCameraPos;
        // The UI camera's position and angle come from the track selected by CurTrack_Id.
        uiCamera.eulerAngles = DalneroClass_TrackData.All_Track[DalneroClass_WholeData.CurTrack_Id].uiCameraAngle;
        
		#region classing
        //分类 -------------
        for (int i = 0; i < DalneroClass_TrackData.All_Track[trackID].motoNum; i++)
        {
            // The track's isAI list marks each slot as AI or player; the player's bike also sits
            // in AiMoto at its slot index.
            if (DalneroClass_TrackData.All_Track[trackID].isAI[i])//AI
            {


                if (loadAI)
                {
                    motoTransform[i] = DalneroClass_GameSceneLoader.AiMoto[i].transform;

                    motoCtrl[i] = motoTransform[i].GetComponent<DalneroClass_MotoController_>();
                    motoCtrl[i].currentLoadID = i;
                    
                    DalneroClass_MotoManager_ r = motoTransform[i].GetComponent<DalneroClass_MotoManager_>() ;
                    motoCtrl[i].dalneroFunc_setMotoIndex(aiID,true);
                    // aiTorque and aiMaxSpeed keep the values from the last AI slot set up, and
                    // the torque ratios and boosts below scale from them.
                    aiTorque= motoCtrl[i].MotoTorque;
                    aiMaxSpeed = motoCtrl[i].motoMaxSpeed;
                    r.colorIndex = colorIndex[i];
                    r.init();
                    DalneroClass_AIManager illMana = motoCtrl[i].GetComponent<DalneroClass_AIManager>();
                    // Only AI slots 0 and 1 get speed changing: ratio 0.1 at difficulty 1 or 2,
                    // and 0.2 otherwise.
                    if (i<2)
                    {
                        illMana.speedChanged = true;
                        if(difficulty==1){
                            illMana.speedChangeRatio = 0.1f;
                        }else if(difficulty==2){
                            illMana.speedChangeRatio = 0.1f;
                        }else{
                            illMana.speedChangeRatio = 0.2f;
                        }

                    }
                }

            }
            else//player
            {

                // r comes from the player moto object, while motoTransform and motoCtrl come from
                // AiMoto at this slot.
                DalneroClass_MotoManager_ r = DalneroClass_GameSceneLoader.playerMoto.transform.GetComponent<DalneroClass_MotoManager_>() ;

               
                motoTransform[i] = DalneroClass_GameSceneLoader.AiMoto[i].transform;
                
                motoCtrl[i] = motoTransform[i].GetComponent<DalneroClass_MotoController_>();
                motoCtrl[i].currentLoadID = i;
                // Update uses playerLoadID to read the player's laps and to tell when the player
                // is knocked out.
                playerLoadID = i;
                motoCtrl[i].dalneroFunc_setMotoIndex(DalneroClass_WholeData.CurPlayerMotoId,false);


                playerMoto= motoCtrl[i];
                r.init();

                //get time reward in time trial.
                if (DalneroClass_WholeData.Cur_PlayMethod == PlayMethod.TimeTrail)
                {
                    // Sums the gaps between waypoints around the closed loop; the line after the
                    // loop adds the gap from the last waypoint back to the first.
                    Vector3[] ways=motoCtrl[i].dalneroFunc_getMWayPoints();
                    int way_num=ways.Length;
                    float distance_way = 0;
                    for (int j = 0; j < way_num-1; j++)
                    { 
                        distance_way+=Vector3.Distance(ways[j],ways[j+1]);
                    }
                    distance_way+=Vector3.Distance(ways[0],ways[way_num-1]);
                    float average_distance=distance_way/DalneroClass_WholeData.FlagNum;
                    // In a time trial aiID equals the player's moto, so this reads that moto's
                    // value with arguments 0 and 1.
                    float speed_with_kmph = DalneroClass_MotoData.GetCurMotoValue(aiID,0,1);
                    
                    // Dividing by FlagNum and then by a speed gives a reference time, and the 3.6
                    // factor converts a km/h value to m/s. For example, a 2000 m lap gives 500,
                    // and at 100 km/h that is 500 / 100 * 3.6 = 18.
                    timeRewardInTimeTrail = average_distance / speed_with_kmph * 3.6f;
                    //time flag:show track passed
                    if (DalneroClass_TimeFlagTrack_.instance != null)
                    {
                        DalneroClass_TimeFlagTrack_.instance.currentIndex = 0;
                        DalneroClass_TimeFlagTrack_.instance.ShowTimeFlag_(DalneroClass_TimeFlagTrack_.instance.currentIndex);
                    }


                    // Per-track bonus table; tracks not listed keep the FlagNum-sized array from
                    // the field. Only entry 0 is read in this file.
                    if (DalneroClass_WholeData.CurTrack_Id == (int)TrackName.SINKHOLE_SEA)
                    {
                        timeExtraAddAtCount = new float[] { 12, 9, 9, 9 };
                    }
                    else if (DalneroClass_WholeData.CurTrack_Id == (int)TrackName.MAGNET_ISLAND || DalneroClass_WholeData.CurTrack_Id == (int)TrackName.HYPNOTISM_MOUNTAIN || DalneroClass_WholeData.CurTrack_Id == (int)TrackName.DONUT_PARK)
                    {
                        timeExtraAddAtCount = new float[] { 9.0f, 9.0f, 9.0f, 9.0f };
                    }
                    else if (DalneroClass_WholeData.CurTrack_Id == (int)TrackName.CRATER || DalneroClass_WholeData.CurTrack_Id == (int)TrackName.GRAVITY_FLIGHT)
                    {
                        timeExtraAddAtCount = new float[] { 9.0f, 9.0f, 9.0f, 9.0f };
                    }

                    // Starting allowance: the flag-segment time, plus entry 0 of the track bonus,
                    // plus the difficulty bonus, plus a GetCurMotoValue result at the player's
                    // moto level.
                    timeTrailTimeLeft = timeRewardInTimeTrail + timeExtraAddAtCount[0] +
                        timeExtraAddWithDifficult[difficulty - 1]+DalneroClass_MotoData.GetCurMotoValue(DalneroClass_WholeData.CurPlayerMotoId,1,DalneroClass_GameData_.motoLevel[DalneroClass_WholeData.CurPlayerMotoId]);
                        
                }
                else
                {
                    if (DalneroClass_TimeFlagTrack_.instance != null)
                    {
                        // Outside time trials the time flags are hidden.
                        DalneroClass_TimeFlagTrack_.instance.TimeFlagObjParent.SetActiveRecursively(false);
                    }

                }


            }
        }
        // 7/2 is 3 in integer division, so slots 0, 1 and 2 get 1.2, 1.1 and 1.0 times aiTorque,
        // whether or not one of them is the player.
        for (int i = 0; i <7/2; i++)
        {
            motoCtrl[i].MotoTorque =  aiTorque * aiTorqueRatio[i];
        }
        // Slots 3 and 4 then get a ten-second boost.
        changeLastTwoAITorque();
        #endregion classing

        DalneroClass_PlayMenu.instance.init();

        #region loading UI
        // The camera components are fetched only here, after the bikes exist; the camera methods,
        // reset and setState(Play) rely on them.
        mainCamera = Camera.main;
        cameraFollow = mainCamera.GetComponent<DalneroClass_SmoothFollow>();
        cameraLookat = mainCamera.GetComponent<DalneroClass_SmoothLookatObj>();

        cameraFollow.init();
        cameraLookat.init();


        DalneroClass_SmallMap.instance.init();
        // Shadows, effects and the speed effect load only on good devices; the speed effect
        // becomes a child of the camera at a fixed local offset.
        if (DalneroClass_WholeData.IsGoodDevice)
        {
            
            Instantiate(Resources.Load("gameResources/motoShadow"));
            if(DalneroClass_Shadow.instance !=null){
                DalneroClass_Shadow.instance.init();
            }

            //fxmanager
            Instantiate(Resources.Load("gameResources/FXManager"));
            //speedEffect inin
            speedEffect = Instantiate(Resources.Load("gameResources/Effect_Speed")) as GameObject;
            if(speedEffect!=null){
                speedEffect.transform.parent = mainCamera.transform;
                speedEffect.transform.localPosition = new Vector3(0.01f,0.4f,1.9f);
                speedEffect.transform.localEulerAngles = Vector3.zero;
            }
            
        }
        #endregion loading UI

        #region test
        if (testTrackLength)
        {
            startRace = true;
        }
        #endregion

        //controlbtn begin
        if (DalneroClass_TimeFlagTrack_.instance != null && DalneroClass_TimeFlagTrack_.instance.TempTerminal_ != null)
        {
            // The temporary terminal is hidden for every race and shown again only for level 1 in
            // the normal play method.
            DalneroClass_TimeFlagTrack_.instance.TempTerminal_.SetActiveRecursively(false);
        }


        // Lap counts and knockout timing are read from the current level only in normal race
        // types; otherwise the existing values stay.
        if (DalneroClass_WholeData.Cur_RaceType == RaceType.Normal)
        {
            switch (DalneroClass_WholeData.Cur_PlayMethod)
            {
                case PlayMethod.Normal:
                    DalneroClass_WholeData.LapNum = DalneroClass_WholeData.CurLevel.lapsInNormal;

                    if (DalneroClass_WholeData.CurLevel.levelID  == 1)
                    {
                        if (DalneroClass_TimeFlagTrack_.instance != null && DalneroClass_TimeFlagTrack_.instance.TempTerminal_ != null)
                        {
                            DalneroClass_TimeFlagTrack_.instance.TempTerminal_.SetActiveRecursively(true);
                        }
                    }


                    break;
                case PlayMethod.KnockOut:
                    knockOutTime = DalneroClass_WholeData.CurLevel.timePerKnockOut;
                    knockOutLeftTime = knockOutTime;
                    break;
                case PlayMethod.TimeTrail:
                    DalneroClass_WholeData.LapNum = DalneroClass_WholeData.CurLevel.lapsInTimeTrail;
                    break;
                default:
                    break;
            }

        }

        

    }
    #region body broken
    float aiTorque;
	float aiMaxSpeed;
    /// <summary>
    /// Gives slots 3 and 4 a start boost of 1.2x and 1.1x torque with twice the AI top speed, then
    /// schedules setAiTorqueNormal ten seconds later. With aiTorque 100 they run at 120 and 110,
    /// and afterwards both drop to 90.
    /// </summary>
    void changeLastTwoAITorque()
    {
	
		
		
        motoCtrl[3].MotoTorque = aiTorque * 1.2f;
        motoCtrl[4].MotoTorque = aiTorque * 1.1f;
		motoCtrl[3].motoMaxSpeed=aiMaxSpeed*2.0f;
        motoCtrl[4].motoMaxSpeed=aiMaxSpeed*2.0f;

        Invoke("setAiTorqueNormal",10.0f);
    }
    /// <summary>
    /// Ends the boost: both slots go to 0.9x aiTorque, below slot 2's 1.0x, and back to the plain
    /// top speed.
    /// </summary>
    void setAiTorqueNormal()
    {
		
		
        motoCtrl[3].MotoTorque = aiTorque * 0.9f;
        motoCtrl[4].MotoTorque = aiTorque * 0.9f;
		motoCtrl[3].motoMaxSpeed=aiMaxSpeed;
        motoCtrl[4].motoMaxSpeed=aiMaxSpeed;
    }

    #endregion
    [HideInInspector]
    public int difficulty=1;
    /// <summary>
    /// Torque multipliers for slots 0..2; reset restores these values.
    /// </summary>
    float[] aiTorqueRatio = new float[] { 1.2f, 1.1f, 1.0f};
    List<int> colorIndex = new List<int>();
    /// <summary>
    /// Bonus seconds per time flag, sized FlagNum; entry 0 feeds the starting allowance.
    /// </summary>
    public float[] timeExtraAddAtCount = new float[DalneroClass_WholeData.FlagNum];
    /// <summary>
    /// Bonus seconds indexed by difficulty - 1.
    /// </summary>
    public float[] timeExtraAddWithDifficult = new float[3];
    [HideInInspector]
    public float timeRewardInTimeTrail;
    

    /// <summary>
    /// Returns progress by load slot as motoRank last computed it, including any tie fraction.
    /// </summary>
    public float getAIPassePoint(int motoLoadID)
    {
        return hasPassPoint[motoLoadID];
    }
    public int getMotoRank(int motoLoadID)
    {
        return rank[motoLoadID];
    }

	#region add rider to racetype on particular track
	/// <summary>
	/// Maps the level number to an AI moto in groups of four: levels 1-4 give 0, 5-8 give 1 and
	/// 9-12 give 2, clamped to 0..6. For level 8, 8 % 4 == 0 gives 8 / 4 - 1 = 1; for level 9, 9 /
	/// 4 = 2; level 0 gives -1, which is clamped to 0.
	/// </summary>
	int generateAIid(){
		int curLevelId = DalneroClass_WholeData.CurLevel.levelID;
		int aiId=DalneroClass_WholeData.CurPlayerMotoId;
		if (curLevelId <= 4)
		{
			aiId = 0;
		}
		
		if (curLevelId % 4 == 0)
		{
			aiId = curLevelId / 4 - 1;
		}
		else
		{
			aiId = curLevelId / 4;
		}
		if (aiId < 0)
			aiId = 0;
		if (aiId >= 7)
			aiId = 6;
		return aiId;
	}
	#endregion

	#region pos and rank

	/// <summary>
	/// Marks slots that already got their fraction this frame, so a three-way tie adds it only once
	/// per slot.
	/// </summary>
	bool[] hasAddFloatPart=new bool[motoNum];
    /// <summary>
    /// Copies each controller's value, then adds the fraction between waypoints only to slots that
    /// tie with another slot. For example, values 7, 7, 5 could become 7.25, 7.6, 5: the tied pair
    /// separates and the untied slot keeps its value.
    /// </summary>
    void getPassedPoint()
    {
        for (int i = 0; i < motoNum; i++)
        {

            hasPassPoint[i] = motoCtrl[i].hasPassedPoint;
            hasAddFloatPart[i] = false;
        }

        for (int i = 0; i < motoNum-1; i++)
        {
            for (int j = i + 1; j < motoNum; j++)
            {
                if (DalneroClass_PTools_.isFloatEqual(motoCtrl[i].hasPassedPoint, motoCtrl[j].hasPassedPoint))
                {
                    if (!hasAddFloatPart[i])
                    {
                        hasPassPoint[i] += getPassedPointFloatPart(i);
                        hasAddFloatPart[i] = true;
                    }

                    if (!hasAddFloatPart[j])
                    {
                        hasPassPoint[j] += getPassedPointFloatPart(j);
                        hasAddFloatPart[j] = true;
                    }


                }
            }
        }
    }
    /// <summary>
    /// Distance share of the way from the previous target waypoint toward the current one: d_prev /
    /// (d_cur + d_prev). At 3 m from the previous and 9 m from the current it gives 3 / 12 = 0.25,
    /// and it nears 1 at the current waypoint.
    /// </summary>
    float getPassedPointFloatPart(int motoLoadID)
    {
        float distanceWithPreviousWayPoint = Vector3.Distance(motoTransform[motoLoadID].position, motoCtrl[motoLoadID].mWayPoints[motoCtrl[motoLoadID].previousTargetCursor]);
        float distanceWithCurrentWayPoint = Vector3.Distance(motoTransform[motoLoadID].position, motoCtrl[motoLoadID].mWayPoints[motoCtrl[motoLoadID].currentTargetCursor]);
        return distanceWithPreviousWayPoint / (distanceWithCurrentWayPoint + distanceWithPreviousWayPoint);
    }

    /// <summary>
    /// Place is 1 plus the number of slots strictly ahead, so ties share a place. Progress 8, 9, 9,
    /// 5, 7, 6 gives ranks 3, 1, 1, 6, 4, 5.
    /// </summary>
    public void motoRank()
    {
        getPassedPoint();

        for (int i = 0; i < motoNum; i++)
        {
            rank[i] = 1;
        }
        for (int i = 0; i < motoNum; i++)
        {
            for (int j = 0; j < motoNum; j++)
            {
                if (i != j)
                {
                    if (hasPassPoint[j] > hasPassPoint[i])
                    {
                        rank[i]++;
                    }
                }
            }
        }
    }
    #endregion pos and rank

    /// <summary>
    /// Runs once per second from startCountTime. At zero it starts the race, enables controls and
    /// hides the count half a second later.
    /// </summary>
    private void countTime()
    {
        startRaceTime--;
        DalneroClass_PlayMenu.instance.showStartTime(startRaceTime);
        if (startRaceTime <= 0)
        {
            startRace = true;
            Invoke("hideCountTime", 0.5f);
            DalneroClass_PlayMenu.instance.MenuEnableControl();

			//add onHint1
			DalneroClass_TurtorialController.instance.onHintAddSpeed();
        }
    }


    public void hideCountTime()
    {
        DalneroClass_PlayMenu.instance.hideStartTime();
    }

    #region GameState
    /// <summary>
    /// Saves all data whenever the app loses focus.
    /// </summary>
    private void OnApplicationFocus(bool focus)
    {
        if (!focus)
        {
            DalneroClass_GameData_.saveAllData();
        }
    }

    /// <summary>
    /// Ranks bikes every frame until completion, even during the countdown; the timers and end
    /// checks run only once startRace is set.
    /// </summary>
    void Update()
    {
        if (!hasComplete)
        {
            motoRank();
            if (startRace)
            {
                levelTime += Time.deltaTime;
                if (DalneroClass_WholeData.Cur_PlayMethod == PlayMethod.KnockOut)
                {
                    knockOutPassedTime += Time.deltaTime;
                    knockOutLeftTime = knockOutTime - knockOutPassedTime;
                    // When an interval ends, the first slot not yet out that holds exactly
                    // nextKnockOutRank is eliminated, at most one per interval. If ties leave no
                    // slot at that place, nobody goes out and the timer restarts.
                    if (knockOutPassedTime >= knockOutTime)
                    {
                        knockOutPassedTime = 0.0f;
                        for (int i = 0; i < motoNum; i++)
                        {
                            if (!hasKnockOut[i] && rank[i] == nextKnockOutRank)
                            {
                                motoCtrl[i].hasCompleteRace = true;
                                // Knocking out the player fails the race. Knocking out an AI bike
                                // hides it and moves the cut up one place; after five AI removals
                                // from six slots the count reaches 1, and the race completes with
                                // the player left.
                                if (playerLoadID == i)
                                {
                                    DalneroClass_PlayMenu.instance.showOutFlag("You");
                                    isFailed = true;
                                    setState(GameState.Complete);
                                }
                                else
                                {
                                    DalneroClass_PlayMenu.instance.showOutFlag(DalneroClass_GameSceneLoader.AiMotoInfo[i].name);
                                    DalneroClass_GameSceneLoader.AiMoto[i].SetActiveRecursively(false);
                                    nextKnockOutRank--;
                                    if (nextKnockOutRank <= 1)
                                    {
                                        setState(GameState.Complete);
                                    }
                                }
                                hasKnockOut[i] = true;
                                break;
                            }
                        }
                    }
                }
                else if (DalneroClass_WholeData.Cur_PlayMethod == PlayMethod.TimeTrail)
                {
                    // A time trial ends when the player reaches LapNum laps. Otherwise the
                    // allowance runs down, and below zero it is clamped to zero and the race
                    // fails.
                    if (motoCtrl[playerLoadID].hasPassedLaps >= DalneroClass_WholeData.LapNum)
                    {
                        setState(GameState.Complete);
                    }
                    else
                    {
                        timeTrailTimeLeft -= Time.deltaTime;
                        if (timeTrailTimeLeft < 0)
                        {
                            timeTrailTimeLeft = 0;
                            isFailed = true;
                            setState(GameState.Complete);
                        }
                    }
                }
                else if (DalneroClass_WholeData.Cur_PlayMethod == PlayMethod.Normal)
                {
                    // Normal play ends on laps alone, so isFailed stays false here.
                    if (motoCtrl[playerLoadID].hasPassedLaps >= DalneroClass_WholeData.LapNum)
                    {
                        setState(GameState.Complete);
                    }
                }
            }
        }
    }
    
    #endregion



    public void startCountTime(){
		// Schedules one countTime call per second, at times 1, 2 and 3 when startRaceTime is 3, so
		// 3, 2 and 1 each show a second. Each call lowers the count, and the last one starts the race.
		for(int i=0;i<startRaceTime;i++){
			Invoke("countTime",i+1);
		}
	}

	

    #region switch_ vision(body-mind)
    [HideInInspector]
    public bool isSwitchVision;

    #endregion
    [HideInInspector]
    public DalneroClass_MotoController_ playerMoto;
    #region busniess_check
    
    #endregion


    #region test for cpu max Speed
    [HideInInspector]
    public bool isDetectSpeed=false;
    #endregion

    public GameObject speedEffect = null;
    #region reset the game
    /// <summary>
    /// Rewinds the race in place for a retry. CancelInvoke drops any pending countdown, boost, hide
    /// and complete-menu calls before anything is rescheduled.
    /// </summary>
    public void reset(){
        CancelInvoke();
        isFailed = false;
        startRace = false;
        DalneroClass_Terrace.flurryEvent_onRetryTime(DalneroClass_WholeData.CurLevel.levelID);
		
		DalneroClass_WholeData.unlockNextLv_Success=false;
		
        // Reactivates every bike, including those hidden by a knockout, and resets their managers.
        for (int i = 0; i < DalneroClass_TrackData.All_Track[trackID].motoNum; i++)
        {
            DalneroClass_GameSceneLoader.AiMoto[i].SetActiveRecursively(true);
            motoTransform[i].GetComponent<DalneroClass_MotoManager_>().reset();
        }
        DalneroClass_SmallMap.instance.reset();
        cameraFollow.reset();
        cameraLookat.reset();
		
        if(DalneroClass_WholeData.IsGoodDevice){
            DalneroClass_BrakeStria.instance.reset();
		}
        
        #region play again -torque
        // Restores the ratios and the torque of slots 0..2 (motoNum / 2 = 3) as Start set them,
        // then reapplies the boost.
        aiTorqueRatio = new float[] { 1.2f, 1.1f, 1.0f };
        for (int i = 0; i < motoNum / 2; i++)
        {
            motoCtrl[i].MotoTorque = aiTorque * aiTorqueRatio[i];
        }
        changeLastTwoAITorque();
        #endregion
        //gameState
        hasComplete = false;

        levelTime = 0.0f;

        #region play again -passPoint
        for (int i = 0; i < hasPassPoint.Length; i++)
        {
            hasPassPoint[i] = 0;
        }
        #endregion

        #region  knockout mod

        knockOutPassedTime=0.0f;
        knockOutLeftTime = knockOutTime;
        nextKnockOutRank=motoNum;
        for (int i = 0; i < hasKnockOut.Length; i++)
        {
            hasKnockOut[i] = false;
        }
        
        #endregion

        // setState(Play) enables controls; they are removed again below and stay off until
        // countTime re-enables them at zero.
        setState(GameState.Play);
        // Must be restored before startCountTime, which schedules one call per remaining second.
        startRaceTime = 3;
        #region UIControl
        DalneroClass_ControlInPlaygameMenu.instance.reset();
        DalneroClass_PlayMenu.instance.showStartTime(startRaceTime);
        DalneroClass_PlayMenu.instance.dalneroFunc_PlayMenuRemoveControl();
        DalneroClass_PlayMenu.instance.dalneroVib_AddSpeedBtn.isEnabled = true;
        #endregion
        
        startCountTime();


        //time trial 

        if (DalneroClass_WholeData.Cur_PlayMethod == PlayMethod.TimeTrail)
        {
            if (DalneroClass_TimeFlagTrack_.instance != null)
            {
                DalneroClass_TimeFlagTrack_.instance.currentIndex = 0;
                DalneroClass_TimeFlagTrack_.instance.ShowTimeFlag_(DalneroClass_TimeFlagTrack_.instance.currentIndex);
            }
            // Reuses the timeRewardInTimeTrail value stored by Start, so the waypoint sum is not
            // computed again.
            timeTrailTimeLeft =timeRewardInTimeTrail+ timeExtraAddAtCount[0]+ timeExtraAddWithDifficult[difficulty-1]+DalneroClass_MotoData.GetCurMotoValue(DalneroClass_WholeData.CurPlayerMotoId,1,DalneroClass_GameData_.motoLevel[DalneroClass_WholeData.CurPlayerMotoId]);
            
        }

    }
    #endregion

	#region state

	[HideInInspector]
	public bool isFailed;


    /// <summary>
    /// description: set state for UI update. + sound
    /// </summary>
    /// <param name="state">state enum</param>
    public void setState(GameState state)
    {
        // Records the previous state before switching. This happens before the Complete guard, so
        // a repeated Complete call still sets BeforeState to Complete.
        DalneroClass_WholeData.BeforeState = DalneroClass_WholeData.GameState_;
        DalneroClass_WholeData.GameState_ = state;
        switch (state)
        {

            // Menu states leave the race by loading the MainMenu scene.
            case GameState.CareerUI:
                DalneroClass_Loading.loadLevel("MainMenu");
                break;
            case GameState.QuickStart:
                DalneroClass_Loading.loadLevel("MainMenu");
                break;
            case GameState.SelectMoto:
                DalneroClass_Loading.loadLevel("MainMenu");
                break;
            case GameState.Play:
            // Play restores normal time after a pause and resets the switch-vision flag and the
            // camera look-at.
            Time.timeScale = 1.0f;//

                //reset camera
                isSwitchVision = false;
                cameraLookat.enabled = true;
                cameraFollow.hasInitNormalPos = false;

                //音乐响起
                if (DalneroClass_AudioManager.instance.VoiceResources[(int)AudioType.BackGroundMusicInPlay] != null)
                {
                    // Background music starts only on good devices and only if it is not already
                    // playing.
                    if (DalneroClass_WholeData.IsGoodDevice)

                        if (!DalneroClass_AudioManager.instance.VoiceResources[(int)AudioType.BackGroundMusicInPlay].isPlaying)
                        {
                            DalneroClass_AudioManager.instance.play(AudioType.BackGroundMusicInPlay);
                        }
                }

                //显示playmenu
                DalneroClass_ControlInPlaygameMenu.instance.ShowPlayMenu();

                DalneroClass_PlayMenu.instance.MenuEnableControl();
                break;
            case GameState.Pause:
                // Pause freezes scaled time, saves, shows the pause menu, and silences the engine
                // and other audio.
                Time.timeScale = 0.0f;

                //存档
                DalneroClass_GameData_.saveData();

                DalneroClass_ControlInPlaygameMenu.instance.ShowPauseMenu();
                if (engineAudio.isPlaying)
                {
                    engineAudio.Stop();
                }
                DalneroClass_AudioManager.instance.stopAll();
                break;
			case GameState.Complete:
				// hasComplete makes completion run once per race even though Update may call this
				// again; reset clears the flag.
				if(!hasComplete){
					DalneroClass_PlayMenu.instance.dalneroFunc_PlayMenuRemoveControl();
					DalneroClass_PlayMenu.instance.gameObject.SetActiveRecursively(false);

                    hasComplete = true;
                    motoCtrl[playerLoadID].Give_Component();
				
					
					
					// isFailed is set by a knockout or a time-trial failure before this call, and
					// it picks the win or failure sound.
					if (!instance.isFailed)
					{

						audiosourceWin.Play();

					}
					else if (instance.isFailed)
					{
						audiosourceFaild.Play();

					}
					// Invoke counts scaled time, so the complete menu opens three seconds later
					// unless a pause stops time or reset cancels the call.
					Invoke("showCompleteMenu", 3.0f);


				}else{
					return;
				}

				break;
		}
	}
	#endregion
    
    /// <summary>
    /// Forwards to the play menu when one exists, and does nothing otherwise.
    /// </summary>
    public void setToBlackScreen()
    {
        if (DalneroClass_PlayMenu.instance != null)
        {
            DalneroClass_PlayMenu.instance.setToBlackScreen();
        }
    }
    public void setToNormalScreen()
    {
        if (DalneroClass_PlayMenu.instance != null)
        {
            DalneroClass_PlayMenu.instance.setToNormalScreen();
        }
    }

	#region gamecomplete
	private void showCompleteMenu()
	{
        
		DalneroClass_AudioManager.instance.stopAll();
        

		DalneroClass_ControlInPlaygameMenu.instance.ShowCompleteMenu();

	}
	#endregion
	//声音
	public AudioSource audiosourceWin;
	public AudioSource audiosourceFaild;



    //show call up the Rate Menu or not
    public void showCreatedRate()
    {

        // Loads the rate prefab when no menu exists; the second check then shows the menu only if
        // an instance is present.
        if (DalneroClass_RateMenu.instance==null)
        {
            Instantiate(Resources.Load("UI/UIRate"));
        }

        if (DalneroClass_RateMenu.instance != null)
        {
            DalneroClass_RateMenu.instance.dalneroFunc_RateMenushow();


        }


       
    }

    
}
