/*
 * Drives a two-wheeled vehicle through Unity WheelColliders from the steer, accel and brake
 * fields. Start builds one collider for each wheel from the assigned wheel and axle transforms.
 * FixedUpdate then calls drive each physics step to apply lean, automatic shifting, engine RPM,
 * torque, braking, steering, axle placement, surface effects and engine audio. Update measures
 * speed in km/h, adds up race time and distance, and moves a cursor along a looped list of
 * waypoints, which also sets the player's wrong-way flag. init loads the track's waypoint lists
 * and must run before Update reads them. reset and dalneroFunc_AfterCrashReset put the bike back
 * on its start pose or onto the path, and drive is paused through wheelsReady while reset rebuilds
 * the colliders.
 */
using UnityEngine;
using UnityEngine.Serialization;
using System.Collections;

/// <summary>
/// One component serves both the player and AI riders. isAI switches off the player-only lean speed
/// cap, sound, skid marks and dust, and selects fixed AI steering limits.
/// </summary>
public class DalneroClass_MotoController_ : MonoBehaviour
{
    /// <summary>
    /// Read every step by drive, getTarget and Update. Give_Component sets it true, and reset
    /// restores it from OriginThisIsAI.
    /// </summary>
    public bool isAI = true;
    /// <summary>
    /// Snapshot of isAI taken by init. reset copies it back, so a switch to AI made by
    /// Give_Component lasts only until the next reset.
    /// </summary>
    [FormerlySerializedAs("originIsAI")]
    [HideInInspector]
    public bool OriginThisIsAI = false;
    /// <summary>
    /// Per-wheel record built by dalneroFunc_SetWheelIndex. Because it is a struct, drive changes
    /// it only through wheels[i] element access; changes to a local copy would not be written back.
    /// </summary>
    struct WheelData
    {
        public Transform wheelTransform;
        public Vector3 startPos;
        /// <summary>
        /// Visual spin angle in degrees. drive grows it by speed times ten per second and applies
        /// it as the wheel mesh's local X rotation.
        /// </summary>
        public float wheelRotationX;
        public WheelCollider wheelCol;
        public Transform axle;
        /// <summary>
        /// Steer limit used only in the braking branch of drive. AI riders overwrite it with 30
        /// there.
        /// </summary>
        public float maxSteer;
        public bool motor;
        /// <summary>
        /// Axle local Y at the time the collider was built. drive clamps the axle so it does not
        /// rise above this height.
        /// </summary>
        public float curLocalPosY;
    }

    //悬挂距离
    [FormerlySerializedAs("suspensionDis")]
    public float SuspensionDistance = 0.05f;
    //弹簧强度
    [FormerlySerializedAs("springs")]
    public float Springs = 7000f;
    //缓冲器阻尼
    [FormerlySerializedAs("damperNum")]
    public float Damper = 10f;
    //是否自动计算轮胎半径
    [FormerlySerializedAs("AutomaticWheelRadius")]
    public bool ISAutomaticWheelRadius = true;
    //轮胎半径
    [FormerlySerializedAs("wheelRadius")]
    public float WheelRadius = 0.25f;
    //机车力矩
    [FormerlySerializedAs("motoTorque")]
    public float MotoTorque = 200f;
    //刹车力矩
    [FormerlySerializedAs("brakeTorque")]
    public float BrakeTorque_ = 500f;
    //车轮重量
    [FormerlySerializedAs("wheelWeight")]
    public float WheelWeight = 3f;
    //转移中心
    [FormerlySerializedAs("shiftCentre")]
    public Vector3 ShiftCent = new Vector3(0f, -0.6f, 0f);
    //最大转向速度
    [FormerlySerializedAs("maxSteerAngle")]
    public float MaxSteerAngle = 35f;
    //最大旋转角度
    [FormerlySerializedAs("maxRotationAngle")]
    public float MaxRotateAngle = 1.5f;

    /// <summary>
    /// Bounds of the engine sound pitch. Both audio branches in drive clamp into this range.
    /// </summary>
    const float minPitch = 0.5f;
    const float maxPitch = 1.5f;
    //当前驱动轮类型
    [FormerlySerializedAs("currentDriver")]
    public WheelDriver curDriver = WheelDriver.Back;
    //降档转速
    [FormerlySerializedAs("gearDownRPM")]
    public float GearDownRPM_ = 1500f;
    //升档转速
    [FormerlySerializedAs("gearUpRpm")]
    public float GearUpRPM = 4000f;
    //空转速度
    [FormerlySerializedAs("idleRPM")]
    public float IdleRPM = 700f;
    /// <summary>
    /// Index into TheGears: 0 is reverse and 1 is the first forward gear. The shift methods keep it
    /// between 0 and TheGears.Length - 1, and reset returns it to 1.
    /// </summary>
    [FormerlySerializedAs("currentGear")]
    [HideInInspector]
    public int currentGear = 1;
    [HideInInspector]
    [FormerlySerializedAs("curTorque")]
    public float CurrentTorque;
    //摩擦系数
    [FormerlySerializedAs("stiffness")]
    public float TheStiffness = 0.1f;
    //侧面摩擦系数
    [FormerlySerializedAs("swyStiffness")]
    public float TheSwyStiffness = 0.1f;
    /// <summary>
    /// Level-load time before which no shift is made. It is set 0.1 s ahead after a downshift and 1
    /// s ahead after an upshift.
    /// </summary>
    float shiftDelay;

    //各档加速度间隔
    [FormerlySerializedAs("gears")]
    public float[] TheGears = new float[5] { -5f, 9f, 4f, 3f, 2f };
    public bool automaticGear = true;
    public float maxRPM = 5500f;

    /// <summary>
    /// Slot 0 is the front wheel and slot 1 the back. drive relies on this order for rear-only
    /// braking and for the handlebar that follows slot 0's steer angle.
    /// </summary>
    WheelData[] wheels = new WheelData[2];

    [HideInInspector]
    public float motorRPM;
    [HideInInspector]
    public float bendRoadAngleValue = 173f;
    //机车最大车速km/h
    public float motoMaxSpeed = 150f;
    //转向时的最大速度
    [HideInInspector]
    public float currentMaxSpeed;
    //沙滩最大速度
    public float sandMaxSpeed = 30f;
    [FormerlySerializedAs("speed")]
    [HideInInspector]
    public float speed;

    
    /// <summary>
    /// For AI riders, getTarget calls the AI manager's getCurWayRoad after every this many
    /// waypoints passed.
    /// </summary>
    int changeRoadCount = 5;
    Vector3 deltamove = Vector3.zero;

    [HideInInspector]
    public float benRoadSpeedRatio = 0.8f;

    /// <summary>
    /// Target wheel RPM, smoothed in drive as 10% of maxRPM times accel plus 90% of its last value.
    /// Braking sets it to 0, and reverse uses backOffRpm.
    /// </summary>
    float wantedRPM;
    [FormerlySerializedAs("steer2")]
    [HideInInspector]
    public float steer2;
    /// <summary>
    /// Wheel spin angle saved while not braking. drive writes it back onto braked wheels each step,
    /// so their visual rotation stays near that angle.
    /// </summary>
    float curRotation;
    Transform myTransform;
    Rigidbody myRigidbody;

    [HideInInspector]
    public int hasPassedLaps;

    Vector3 steerRot;
    /// <summary>
    /// Index of the waypoint ahead. previousTargetCursor is the one before it, and both wrap around
    /// the waypoint loop.
    /// </summary>
    [HideInInspector]
    public int currentTargetCursor;
    [HideInInspector]
    public int previousTargetCursor;


    /// <summary>
    /// Middle path loaded by init. getTarget and the crash reset index into it, so init must run
    /// before Update.
    /// </summary>
    public Vector3[] mWayPoints;
    [HideInInspector]
    public int wayPointsCount;
    [HideInInspector]
    public Vector3[] lWayPoints;
    [HideInInspector]
    public Vector3[] rWayPoints;
    [HideInInspector]
    public bool[] isBendRoad;


    [HideInInspector]
    public bool isWrongDirection;
    [HideInInspector]
    public bool willPassTerminal;
    [HideInInspector]
    public bool willPassHalfWay;

    [HideInInspector]
    public int currentLoadID;
    [HideInInspector]
    public int currentMotoID;
    [HideInInspector]
    public bool hasCompleteRace;

    DalneroClass_AIManager thisAi;
    Vector3 originPos;
    Vector3 originAngle;

    /// <summary>
    /// Waypoint direction vectors on the XZ plane, with Y dropped. getTarget refreshes them, and
    /// recogniseDirection and dalneroFunc_AfterCrashReset read them.
    /// </summary>
    Vector2 targetToPreviousDirection;
    Vector2 targetToMotoDirection;
    Vector2 previousTotargetDirection;
    Vector2 previousToMotodirection;

    [HideInInspector]
    public bool isCrash;
    /// <summary>
    /// Net count of waypoints passed. getTarget adds one for each step forward and subtracts one
    /// for each step back, so it can go below zero.
    /// </summary>
    [HideInInspector]
    public float hasPassedPoint;
    int changeRoadHasCount;
    [HideInInspector]
    public float steer;
    [HideInInspector]
    public float accel;
    [HideInInspector]
    public bool brake;
    [HideInInspector]
    public float distance;
    [HideInInspector]
    public float hasPassedTime;

    Vector3 oldPos;
    Vector3 dustAngle;
    bool isTurn;
    float now;

    public Transform dustPlayPoint;

    [HideInInspector]
    public Vector3 hitPos;
    float isoToPreviousDis;
    Vector3 tempPos;
    RaycastHit resetHit;
    int nextCursor;


    /// <summary>
    /// The frame rate cap is application-wide, not tied to this object.
    /// </summary>
    void Awake()
    {
        Application.targetFrameRate = 45;
    }
    /// <summary>
    /// Hands this rider to the AI manager. Only isAI changes, not OriginThisIsAI, so the next reset
    /// gives control back to the player and disables the manager.
    /// </summary>
    public void Give_Component()
    {
        DalneroClass_AIManager thisAI = GetComponent<DalneroClass_AIManager>();

        thisAI.enabled = true;
        thisAI.init();
        isAI = true;
    }
    /// <summary>
    /// Gates drive. It is false from the moment reset destroys the colliders until rebuildWheels
    /// has made new ones.
    /// </summary>
    bool wheelsReady;
    private float fixedTimeDelta;
    private float timeDelta;
    private Vector3 motorRotation;
    private float speedRpm;
    private int driverWheels;
    private WheelCollider currentWheelCol;
    private WheelHit hit;
    private float newTorque;
    private int efficiencyIndex;
    private float curTorqueCol;
    private Vector3 wheelLocalPos;
    private Vector3 brakePoint;
    /// <summary>
    /// Lean blend factor for each call of drive: 0.005 for AI at Start, 0.002 for AI after reset,
    /// and 0.01 for the player.
    /// </summary>
    private float motoAngleZLerpSpeed;
    private bool addPitch;
    /// <summary>
    /// Metres covered since the last skid mark point. drive converts km/h to m/s with 0.278 before
    /// adding.
    /// </summary>
    private float deltaMoveForBrakeMark;

    /// <summary>
    /// Runs one physics step from the steer, accel and brake inputs, in this order: lean, automatic
    /// shifting, centre-of-mass offset, per-wheel braking and spin, engine RPM and torque, axle
    /// placement and surface effects, steering, then engine audio. It does nothing until
    /// wheelsReady is true.
    /// </summary>
    void drive()
    {
        if (wheelsReady)
        {
            fixedTimeDelta = Time.fixedDeltaTime;
            timeDelta = Time.deltaTime;
            // ShiftCent is applied before this step changes it below, so the new offsets take
            // effect on the next call.
            myRigidbody.centerOfMass = ShiftCent;
            // Only the handlebar's Y angle moves, easing toward the front collider's steer angle
            // at colTurnSpeed per second. X and Z stay as captured in steerRot.
            BikerSteer.localEulerAngles = new Vector3(steerRot.x, Mathf.LerpAngle(BikerSteer.localEulerAngles.y, wheels[0].wheelCol.steerAngle, timeDelta * colTurnSpeed), steerRot.z);


            motorRotation = myTransform.eulerAngles;
            // Steer beyond ±0.02 leans the body toward MaxRotateAngle scaled by the fraction of
            // top speed. At 75 of 150 km/h with 1.5 degrees, the target is 0.75. Negative steer
            // gives positive Z, and LerpAngle handles the wrap at 360.
            if (steer < -0.02f)
            {
                motorRotation.z = Mathf.LerpAngle(motorRotation.z, MaxRotateAngle * Mathf.Clamp(speed / motoMaxSpeed, 0f, 1f), motoAngleZLerpSpeed);
            }
            else if (steer > 0.02f)
            {
                motorRotation.z = Mathf.LerpAngle(motorRotation.z, -MaxRotateAngle * Mathf.Clamp(speed / motoMaxSpeed, 0f, 1f), motoAngleZLerpSpeed);
            }
            else
            {
                motorRotation.z = Mathf.LerpAngle(motorRotation.z, 0f, motoAngleZLerpSpeed);
            }
            myTransform.eulerAngles = motorRotation;
            //转向时加速度减低
            if (!isAI)
            {
                // Euler Z runs from 0 to 360, so the ranges 10 to 90 and 300 to 350 catch a lean
                // of more than 10 degrees either way. Such a lean lowers the player's speed cap.
                if (myTransform.eulerAngles.z < 90f && myTransform.eulerAngles.z > 10f || myTransform.eulerAngles.z > 300f && myTransform.eulerAngles.z < 350f)
                {
                    currentMaxSpeed = motoMaxSpeed * benRoadSpeedRatio;
                    isTurn = true;
                }
                else
                {
                    currentMaxSpeed = motoMaxSpeed;
                    isTurn = false;
                }
            }
            // Only the first matching branch runs. Stopping below 1 km/h in gear 1 with negative
            // accel drops into reverse. In reverse, positive accel below 5 km/h returns to gear 1.
            // Otherwise, RPM above GearUpRPM while accelerating without the brake shifts up, and
            // RPM below GearDownRPM_ shifts down, but not below gear 1. shiftDelay inside the
            // shift methods limits how often any of these fire.
            if (automaticGear && currentGear == 1 && accel < 0f)
            {
                if (speed < 1f)
                {
                    dalneroFunc_TakeGearDown();
                }
            }
            else if (automaticGear && currentGear == 0 && accel > 0f)
            {
                if (speed < 5f)
                {
                    dalneroFunc_TakeGearUp();
                }
            }
            else if (automaticGear && motorRPM > GearUpRPM && accel > 0f && !brake)
            {
                dalneroFunc_TakeGearUp();
            }
            else if (automaticGear && motorRPM < GearDownRPM_ && currentGear > 1)
            {
                dalneroFunc_TakeGearDown();
            }
            // Moves the centre of mass back while accelerating, less in higher gears. For example,
            // accel 1 in gear 2 gives z = -0.1.
            if (currentGear == 0)
            {
                ShiftCent.z = -accel * 0.2f;
                // With the default reverse ratio of -5, the threshold is 50 km/h.
                if (speed < TheGears[0] * -10f)
                {
                    accel = -accel;
                }
            }
            else
            {
                ShiftCent.z = -(accel / currentGear) * 0.2f;
            }

            // Starting from 0 with accel 1 and maxRPM 5500, the values run 550, then 1045, then
            // 1490.5, converging on 5500.
            wantedRPM = (maxRPM * accel * 0.1f) + (wantedRPM * 0.9f);
            speedRpm = 0f;
            driverWheels = 0;
            // First pass over both wheels. It sums the driven wheels' RPM, sets brake torque and
            // advances each wheel's visual spin.
            for (int i = 0; i < wheels.Length; i++)
            {
                currentWheelCol = wheels[i].wheelCol;

                if (wheels[i].motor)
                {
                    // When held on the brake in gear 1, as FixedUpdate forces before the race
                    // starts, engine RPM comes from accel times IdleRPM instead of from the
                    // collider.
                    if (brake && currentGear == 1)
                    {
                        speedRpm += accel * IdleRPM;
                        //改变重心造成的动态效果，但对感觉仿佛没啥作用
                        if (speedRpm > 1f)
                        {
                            // PingPong gives a value from 0 to 1, so the centre of mass swings
                            // between -0.5 and 0.5 on Z, faster with more accel.
                            ShiftCent.z = Mathf.PingPong(Time.time * (accel * 10f), 1f) - 0.5f;
                        }
                        else
                        {
                            ShiftCent.z = 0f;
                        }
                    }
                    else
                    {
                        speedRpm += currentWheelCol.rpm;
                    }
                    driverWheels++;
                }
                if (brake || accel < 0f)
                {
                    // Here && binds tighter than ||. Negative accel brakes both wheels, and the
                    // brake flag alone brakes only the back wheel. With brake set and accel not
                    // negative, the front collider's brake torque is left as it was.
                    if (accel < 0f || (brake) && i == 1)
                    {
                        wantedRPM = 0f;
                        currentWheelCol.brakeTorque = BrakeTorque_;
                        wheels[i].wheelRotationX = curRotation;
                    }
                }
                else
                {
                    // Off the brake, a brake torque of 1 remains while accel is nonzero, and 200
                    // while accel is exactly 0.
                    currentWheelCol.brakeTorque = ((accel != 0f) ? 1f : 200f);
                    curRotation = wheels[i].wheelRotationX;
                }

                // ShiftCent.y is forced to -0.25 on every wheel pass, whatever value was set
                // elsewhere.
                CurrentTorque = MotoTorque;
                ShiftCent.y = -0.25f;

                // Spin rate is speed in km/h times 10 degrees per second, so 36 km/h gives 360
                // degrees per second.
                wheels[i].wheelRotationX += fixedTimeDelta * speed * 10f;
                wheels[i].wheelTransform.localRotation = Quaternion.Euler(wheels[i].wheelRotationX, 0f, 0f);
            }
            // Averages over the driven wheels. With no driven wheel, speedRpm stays 0.
            if (driverWheels > 1)
            {
                speedRpm /= driverWheels;
            }


            // For example, the back wheel at 500 RPM in gear 1 (ratio 9) gives 4500. The result is
            // capped at maxRPM.
            motorRPM = Mathf.Abs(speedRpm * TheGears[currentGear]);
            if (motorRPM > maxRPM)
            {
                motorRPM = maxRPM;
            }
            // The table uses 250-RPM buckets. 4500 RPM is index 18 (0.3), the peak of 1.0 covers
            // 1750 to 2249 RPM, and anything from 5250 up is clamped to the last entry.
            efficiencyIndex = (int)(motorRPM / efficiencyTableStep);
            if (efficiencyIndex >= efficiencyTable.Length)
            {
                efficiencyIndex = efficiencyTable.Length - 1;
            }
            if (efficiencyIndex < 0)
            {
                efficiencyIndex = 0;
            }
            // For example, 200 torque × 9 × 0.3 = 540. In reverse, the negative ratio makes the
            // result negative.
            newTorque = CurrentTorque * TheGears[currentGear] * efficiencyTable[efficiencyIndex];

            //用施加起步力来实现不打方向也可以前进
            for (int i = 0; i < wheels.Length; i++)
            {
                currentWheelCol = wheels[i].wheelCol;
                if (wheels[i].motor)
                {

                    // In reverse, the target RPM becomes backOffRpm while accel is set and 0 when
                    // it is not. This limits how fast the reversing wheel may spin before the
                    // torque check below cuts in.
                    if (currentGear == 0)
                    {
                        if (DalneroClass_PTools_.isFloatEqual(accel, 0f))
                        {
                            wantedRPM = 0f;
                        }
                        else
                        {
                            wantedRPM = backOffRpm;
                        }
                    }
                    //实现启动力
                    if (Mathf.Abs(currentWheelCol.rpm) > Mathf.Abs(wantedRPM))
                    {
                        if (currentGear > 0 && accel >= 0f)
                        {
                            currentWheelCol.motorTorque -= timeDelta * motorTorqueReduceSpeed;
                        }
                        else
                        {
                            currentWheelCol.motorTorque = 0f;
                        }
                    }
                    else if (speed >= currentMaxSpeed)
                    {
                        currentWheelCol.motorTorque = 0f;
                    }
                    else
                    {
                        curTorqueCol = currentWheelCol.motorTorque;
                        if (!brake)
                        {
                            currentWheelCol.motorTorque = Mathf.Lerp(curTorqueCol, newTorque, 0.006f);
                        }
                    }

                    //解决车在不断抖动的方法
                    wheelLocalPos = wheels[i].axle.localPosition;
                    // Ground checks, axle placement and surface effects run only when IsGoodDevice
                    // is set. Otherwise the axle's local position is written back unchanged.
                    if (DalneroClass_WholeData.IsGoodDevice)
                    {
                        if (currentWheelCol.GetGroundHit(out hit))
                        {
                            if (speed > 1f)
                            {
                                // Sand and Grass cap the speed at sandMaxSpeed by cutting torque.
                                // For the player, the surface sound starts once, and the audio
                                // manager's isPlayingShatu_ flag keeps it from restarting every
                                // step.
                                if (hit.collider.CompareTag("Sand") || hit.collider.CompareTag("Grass"))
                                {
                                    if (speed > sandMaxSpeed)
                                    {
                                        currentWheelCol.motorTorque = 0f;
                                    }
                                    //播放声音
                                    if (!isAI && !DalneroClass_AudioManager.instance.isPlayingShatu_)
                                    {
                                        DalneroClass_AudioManager.instance.play(AudioType.Shatu);
                                        DalneroClass_AudioManager.instance.isPlayingShatu_ = true;
                                    }
                                }
                                else
                                {
                                    // Leaving those surfaces, or dropping to 1 km/h or less, stops
                                    // the player's surface sound.
                                    if (!isAI && DalneroClass_AudioManager.instance.isPlayingShatu_)
                                    {
                                        DalneroClass_AudioManager.instance.isPlayingShatu_ = false;
                                        DalneroClass_AudioManager.instance.stop(AudioType.Shatu);
                                    }
                                }
                            }
                            else
                            {
                                if (!isAI && DalneroClass_AudioManager.instance.isPlayingShatu_)
                                {
                                    DalneroClass_AudioManager.instance.isPlayingShatu_ = false;
                                    DalneroClass_AudioManager.instance.stop(AudioType.Shatu);
                                }
                            }
                            // Skid marks come from the player's driven wheel while braking. A mark
                            // mesh starts only above 10 km/h. A point is added every
                            // markSectionLength metres, placed ahead of the contact by 3.8 steps
                            // of the current velocity.
                            if (wheels[i].motor && !isAI)
                            {
                                if (DalneroClass_BrakeStria.instance != null)
                                {
                                    if (brake)
                                    {
                                        if (!DalneroClass_BrakeStria.instance.hasInitMesh)
                                        {
                                            if (speed > 10f)
                                            {
                                                DalneroClass_BrakeStria.instance.initMesh();
                                            }
                                            deltaMoveForBrakeMark = 0f;
                                        }


                                        deltaMoveForBrakeMark += timeDelta * speed * 0.278f;
                                        if (deltaMoveForBrakeMark >= DalneroClass_BrakeStria.instance.markSectionLength)
                                        {
                                            deltaMoveForBrakeMark = 0f;
                                            brakePoint = hit.point + 3.8f * myRigidbody.velocity * fixedTimeDelta;
                                            DalneroClass_BrakeStria.instance.addPoint(brakePoint, hit.sidewaysDir);
                                            DalneroClass_BrakeStria.instance.updateMesh();
                                            DalneroClass_BrakeStria.instance.markSectionCount++;
                                        }
                                    }
                                    else
                                    {
                                        // Releasing the brake stops the current mark.
                                        if (DalneroClass_BrakeStria.instance.hasInitMesh)
                                        {
                                            DalneroClass_BrakeStria.instance.stopUpdate();
                                        }
                                    }
                                }
                            }
                            if (!isAI)
                            {
                                if (DalneroClass_ParticleManager.instance != null)
                                {
                                    // Sand dust starts only on Sand above showDustSpeed. Once
                                    // playing, it continues on Grass and stops when speed falls
                                    // below showDustSpeed or the wheel is off both surfaces.
                                    if (!DalneroClass_ParticleManager.instance.dalneroVib_isPlayingSandDust)
                                    {
                                        if (speed > showDustSpeed && hit.collider.CompareTag("Sand"))
                                        {
                                            DalneroClass_ParticleManager.instance.dalneroFunc_FXplay(DalneroClass_ParticleManager.ParticleType.SandDust);
                                        }
                                    }
                                    else
                                    {
                                        if (speed < showDustSpeed || (!hit.collider.CompareTag("Sand") && !hit.collider.CompareTag("Grass")))
                                        {
                                            DalneroClass_ParticleManager.instance.dalneroFunc_FXstop(DalneroClass_ParticleManager.ParticleType.SandDust);
                                        }
                                    }
                                }
                            }
                            // Lowers the axle by how far the wheel centre sits above the contact
                            // point beyond its radius; for example, 0.35 above with radius 0.25
                            // lowers it by 0.1. The result is then clamped between -10 and the
                            // built height.
                            wheelLocalPos.y -= Vector3.Dot(wheels[i].wheelTransform.position - hit.point, Vector3.up) - currentWheelCol.radius;
                            wheelLocalPos.y = Mathf.Clamp(wheelLocalPos.y, -10f, wheels[i].curLocalPosY);
                        }
                        else
                        {
                            // With no ground contact, the bike is pushed down with a force of 1000
                            // and the axle drops to its start height minus SuspensionDistance.
                            myRigidbody.AddForce(0f, -1000, 0f);
                            wheelLocalPos.y = wheels[i].startPos.y - SuspensionDistance;
                        }
                    }
                    wheels[i].axle.localPosition = wheelLocalPos;
                }


                //施加转弯力
                if (!wheels[i].motor)
                {
                    if (brake)
                    {
                        if (isAI)
                        {
                            wheels[i].maxSteer = 30f;
                        }
                        // While braking, the steer angle eases 10% per step toward steer ×
                        // maxSteer × steerRatio.
                        currentWheelCol.steerAngle = Mathf.Lerp(currentWheelCol.steerAngle, steer * wheels[i].maxSteer * steerRatio, 0.1f);
                    }
                    else
                    {
                        // Off the brake, the player's limit depends on speed relative to
                        // smallSteerAngleSpeed, and AI uses 30. The MaxSteerAngle field itself is
                        // overwritten, so rebuildWheels reads the last value set here.
                        if (!isAI)
                        {
                            //实现驾驶中在不同速度时的转弯角不同
                            if (speed <= smallSteerAngleSpeed)
                            {
                                MaxSteerAngle = lowSpeedSteerAngle;
                            }
                            else
                            {
                                MaxSteerAngle = highSpeedSteerAngle;
                            }
                        }
                        else
                        {
                            MaxSteerAngle = 30f;
                        }
                        // d shrinks the angle as speed rises. With a limit of 30 at 90 km/h, d =
                        // 3, so full steer is 30 / 3 × 0.75 = 7.5 degrees. At 30 km/h or less, d
                        // is 1 and full steer is 22.5 degrees.
                        float d = Mathf.Clamp(speed / MaxSteerAngle, 1f, MaxSteerAngle);
                        currentWheelCol.steerAngle = steer * (MaxSteerAngle / d) * steerRatio;
                    }

                }
            }
            #region
            // Engine sound plays only while the race runs, is not complete and the rider has not
            // crashed; otherwise it stops. Before the race, the player's engine plays once
            // dalneroVib_haveGet100 is set and sound is on.
            if (Engine_Audio != null)
            {
                if (DalneroClass_GameManager.instance.startRace)
                {
                    if (!DalneroClass_GameManager.instance.hasComplete)
                    {
                        if (!isCrash)
                        {
                            if (!Engine_Audio.isPlaying && DalneroClass_GameData_.isSoundOn)
                            {
                                Engine_Audio.Play();
                            }
                            if (accel > 0f)
                            {
                                // Pitch is 0.5 (minPitch) at idle RPM and reaches 1.5 (maxPitch) at
                                // GearUpRPM. Example: RPM 2350 with 700/4000 gives 1.0.
                                Engine_Audio.pitch = Mathf.Clamp(minPitch + (motorRPM - IdleRPM) / (GearUpRPM - IdleRPM), minPitch, maxPitch);
                                // Volume moves 0.02 per step toward volumn.
                                Engine_Audio.volume = Mathf.MoveTowards(Engine_Audio.volume, volumn, 0.02f);
                            }
                            else
                            {
                                // Off the throttle, pitch follows speed instead, so 75 of 150 km/h
                                // gives 1.0.
                                Engine_Audio.pitch = Mathf.Clamp(minPitch + speed / motoMaxSpeed, minPitch, maxPitch);
                            }
                        }
                        else
                        {
                            if (Engine_Audio.isPlaying)
                            {
                                Engine_Audio.Stop();
                            }
                        }
                    }
                    else
                    {
                        if (Engine_Audio.isPlaying)
                        {
                            Engine_Audio.Stop();
                        }
                    }
                }
                else
                {
                    if (!isAI && DalneroClass_Loading.dalneroVib_haveGet100)
                    {
                        if (!Engine_Audio.isPlaying && DalneroClass_GameData_.isSoundOn)
                        {
                            Engine_Audio.Play();
                        }
                    }
                }
            }
            #endregion
        }
    }
    /// <summary>
    /// Before the start, unless track-length test mode is on, the inputs are overwritten with no
    /// throttle and the brake held. drive therefore brakes the back wheel and does not raise motor
    /// torque until the race starts.
    /// </summary>
    void FixedUpdate()
    {
        if (!DalneroClass_GameManager.instance.startRace && !DalneroClass_GameManager.instance.testTrackLength)
        {
            accel = 0f;
            brake = true;
        }
        drive();
    }
    /// <summary>
    /// Recreates both wheel colliders after reset has destroyed them. A yield return with a
    /// non-null value waits one frame, by which time the deferred Destroy calls have run. The same
    /// construction as in Start is then repeated, and drive resumes.
    /// </summary>
    IEnumerator rebuildWheels()
    {
        yield return 1;
        // Front drives only the front slot, Back only the back slot, and All drives both.
        bool frontDrive__0 = curDriver == WheelDriver.Front || curDriver == WheelDriver.All;
        bool backDrive__1 = curDriver == WheelDriver.Back || curDriver == WheelDriver.All;
        wheels[0] = dalneroFunc_SetWheelIndex(WheelFront, AxleFront, MaxSteerAngle, frontDrive__0, AxleFront.localPosition.y);
        wheels[1] = dalneroFunc_SetWheelIndex(WheelBack, AxleBack, 0f, backDrive__1, AxleBack.localPosition.y);
        wheelsReady = true;
        drive();
    }
    [FormerlySerializedAs("wheelFront")]
    public Transform WheelFront;
    [FormerlySerializedAs("wheelBack")]
    public Transform WheelBack;
    [FormerlySerializedAs("axleFront")]
    public Transform AxleFront;
    [FormerlySerializedAs("axlelBack")]
    public Transform AxleBack;
    [FormerlySerializedAs("motoSteer")]
    public Transform BikerSteer;

    [FormerlySerializedAs("engineAudio")]
    public AudioSource Engine_Audio;

    /// <summary>
    /// The downshift floor is gear 0, which is reverse. The player gets gear-change dust only when
    /// the new gear is above 1.
    /// </summary>
    public void dalneroFunc_TakeGearDown()
    {
        now = Time.timeSinceLevelLoad;
        if (now >= shiftDelay)
        {
            if (currentGear > 0)
            {
                currentGear--;
                shiftDelay = now + 0.1f;
                if (!isAI && DalneroClass_ParticleManager.instance != null && currentGear > 1)
                {
                    DalneroClass_ParticleManager.instance.dalneroFunc_FXplay(DalneroClass_ParticleManager.ParticleType.ChangeGearDust);
                }
            }
        }
    }

    /// <summary>
    /// The upshift ceiling is the last TheGears index. The 1 s delay that follows is longer than
    /// the delay after a downshift.
    /// </summary>
    public void dalneroFunc_TakeGearUp()
    {
        now = Time.timeSinceLevelLoad;
        if (now >= shiftDelay)
        {
            if (currentGear < TheGears.Length - 1)
            {
                currentGear++;
                shiftDelay = now + 1f;
                if (!isAI && DalneroClass_ParticleManager.instance != null)
                {
                    DalneroClass_ParticleManager.instance.dalneroFunc_FXplay(DalneroClass_ParticleManager.ParticleType.ChangeGearDust);
                }
            }
        }
    }

    /// <summary>
    /// Returns the middle waypoint array as it is, which is null before init.
    /// </summary>
    public Vector3[] dalneroFunc_getMWayPoints()
    {
        if (mWayPoints != null)
        {
            return mWayPoints;
        }
        return null;
    }

    /// <summary>
    /// Advances or rewinds the waypoint cursor to match where the bike is. When moving along the
    /// track (the right way in a forward gear, or the wrong way in reverse), it steps forward while
    /// the bike has passed the target. Otherwise it steps back while the bike is behind the
    /// previous point. Several waypoints can be crossed in one call.
    /// </summary>
    void getTarget()
    {
        previousTargetCursor = currentTargetCursor - 1;
        if (previousTargetCursor < 0)
        {
            previousTargetCursor = wayPointsCount - 1;
        }
        targetToPreviousDirection = DalneroClass_PTools_.Vector3ToVector2_ExceptY(mWayPoints[previousTargetCursor] - mWayPoints[currentTargetCursor]);
        previousTotargetDirection = -targetToPreviousDirection;
        if (!isWrongDirection && currentGear > 0 || isWrongDirection && currentGear == 0)
        {
            // The first test uses a point 80% along the segment. For a segment from (0,0) to
            // (10,0), that point is (8,0), and a bike at (9,0) gives dot((-10,0),(1,0)) = -10 < 0,
            // so the cursor moves on. Later checks inside the loop use the target point itself.
            targetToMotoDirection = DalneroClass_PTools_.Vector3ToVector2_ExceptY(myTransform.position - Vector3.Lerp(mWayPoints[previousTargetCursor], mWayPoints[currentTargetCursor], 0.8f));

            while (Vector2.Dot(targetToPreviousDirection, targetToMotoDirection) < 0f)
            {
                currentTargetCursor++;
                if (isAI)
                {
                    changeRoadHasCount++;
                    if (changeRoadHasCount >= changeRoadCount)
                    {
                        thisAi.getCurWayRoad();
                        changeRoadHasCount = 0;
                    }
                }

                hasPassedPoint++;
                if (currentTargetCursor >= wayPointsCount)
                {
                    currentTargetCursor = 0;
                }
                previousTargetCursor = currentTargetCursor - 1;
                if (previousTargetCursor < 0)
                {
                    previousTargetCursor = wayPointsCount - 1;
                }

                targetToPreviousDirection = DalneroClass_PTools_.Vector3ToVector2_ExceptY(mWayPoints[previousTargetCursor] - mWayPoints[currentTargetCursor]);
                targetToMotoDirection = DalneroClass_PTools_.Vector3ToVector2_ExceptY(myTransform.position - mWayPoints[currentTargetCursor]);
                previousTotargetDirection = -targetToPreviousDirection;
            }
        }
        else if (isWrongDirection && currentGear > 0 || !isWrongDirection && currentGear == 0)
        {
            // Backward case: the bike is behind the previous point when its offset from that point
            // runs against the segment's direction.
            previousToMotodirection = DalneroClass_PTools_.Vector3ToVector2_ExceptY(myTransform.position - mWayPoints[previousTargetCursor]);

            while (Vector2.Dot(previousTotargetDirection, previousToMotodirection) < 0f)
            {
                currentTargetCursor--;
                hasPassedPoint--;

                if (currentTargetCursor < 0)
                {
                    currentTargetCursor = wayPointsCount - 1;
                }

                previousTargetCursor = currentTargetCursor - 1;
                if (previousTargetCursor < 0)
                {
                    previousTargetCursor = wayPointsCount - 1;
                }

                previousTotargetDirection = DalneroClass_PTools_.Vector3ToVector2_ExceptY(mWayPoints[currentTargetCursor] - mWayPoints[previousTargetCursor]);
                previousToMotodirection = DalneroClass_PTools_.Vector3ToVector2_ExceptY(myTransform.position - mWayPoints[previousTargetCursor]);
            }
        }
    }

    /// <summary>
    /// Loads the track's waypoint sets, using prefixes M, L and R on the track's waypoint name, and
    /// flags bends. It also resets the cursors and copies isAI into OriginThisIsAI, so it must run
    /// before reset or Update rely on them.
    /// </summary>
    public void init()
    {
        string AIWayPointName;
        AIWayPointName = DalneroClass_TrackData.All_Track[DalneroClass_GameManager.instance.trackID].wayPointName;
        wayPointsCount = DalneroClass_AIPathRead.getWayPointsCount("M" + AIWayPointName);
        mWayPoints = DalneroClass_AIPathRead.getWayPoints("M" + AIWayPointName);
        lWayPoints = DalneroClass_AIPathRead.getWayPoints("L" + AIWayPointName);
        rWayPoints = DalneroClass_AIPathRead.getWayPoints("R" + AIWayPointName);
        // isBendRoad is sized from the middle set's count.
        isBendRoad = new bool[wayPointsCount];

        for (int i = 0; i < wayPointsCount; i++)
        {
            isBendRoad[i] = false;
            int previousCount = i - 1;
            int nextCount = i + 1;

            if (previousCount < 0)
            {
                previousCount = wayPointsCount - 1;
            }
            if (nextCount >= wayPointsCount)
            {
                nextCount = 0;
            }

            Vector2 targetNext = DalneroClass_PTools_.Vector3ToVector2_ExceptY(mWayPoints[nextCount] - mWayPoints[i]);
            Vector2 targetPre = DalneroClass_PTools_.Vector3ToVector2_ExceptY(mWayPoints[previousCount] - mWayPoints[i]);

            // For example, neighbours at (-1,0) and (1,0.2) around (0,0) give about 168.7 degrees.
            // That is below 173, so the point is a bend.
            if (Vector2.Angle(targetNext, targetPre) < bendRoadAngleValue)
            {
                isBendRoad[i] = true;
            }
        }

        currentTargetCursor = 0;
        previousTargetCursor = wayPointsCount - 1;
        OriginThisIsAI = isAI;
        hasCompleteRace = false;

        thisAi = GetComponent<DalneroClass_AIManager>();
    }
    /// <summary>
    /// True when the bike's forward direction on the XZ plane is more than 90 degrees off the
    /// current segment's direction, meaning it faces back along the track.
    /// </summary>
    bool recogniseDirection()
    {
        return Vector2.Dot(DalneroClass_PTools_.Vector3ToVector2_ExceptY(myTransform.forward), previousTotargetDirection) < 0;
    }

    /// <summary>
    /// Returns the bike to its Start pose, clears race, gear and engine state, and rebuilds the
    /// wheel colliders through rebuildWheels. drive stays paused through wheelsReady until that
    /// coroutine runs a frame later.
    /// </summary>
    public void reset()
    {
        wheelsReady = false;
        if (isAI)
        {
            // AI lean after reset is slower than the 0.005 set at Start.
            motoAngleZLerpSpeed = 0.002f;
        }
        else
        {
            motoAngleZLerpSpeed = 0.01f;
        }
        currentMaxSpeed = motoMaxSpeed;
        hasCompleteRace = false;
        isCrash = false;
        CurrentTorque = 0f;
        // Undoes any switch to AI made by Give_Component, and disables the AI manager for the
        // player.
        isAI = OriginThisIsAI;
        if (!isAI)
        {
            GetComponent<DalneroClass_AIManager>().enabled = false;
        }
        currentGear = 1;

        motorRPM = 0;
        speedRpm = 0;
        newTorque = 0;
        curTorqueCol = 0;

        hasPassedPoint = 0;
        changeRoadHasCount = 0;


        speed = 0;
        steer2 = 0;
        curRotation = 0;
        wantedRPM = 0;
        hasPassedLaps = 0;
        currentTargetCursor = 0;
        // The previous cursor starts at the last waypoint, so the first segment runs from the
        // loop's end to waypoint 0.
        previousTargetCursor = wayPointsCount - 1;
        isWrongDirection = false;
        willPassTerminal = false;
        willPassHalfWay = true;

        myTransform.position = originPos;
        myTransform.eulerAngles = originAngle;

        // Reads isCrash, cleared above, so angular drag goes back to 10.
        dalneroFunc_SetAngularDrag();

        // Recaptured after the pose reset, so drive keeps the handlebar's current X and Z.
        steerRot = BikerSteer.localEulerAngles;
        // The colliders are destroyed and recreated by rebuildWheels(). The motorTorque writes below
        // therefore touch the old colliders, which are still alive this frame.
        Destroy(wheels[0].wheelCol.gameObject);
        Destroy(wheels[1].wheelCol.gameObject);

        StartCoroutine(rebuildWheels());

        steer = 0;
        steer2 = 0;
        accel = 0;
        brake = false;

        // Stops all motion so the bike carries no momentum into the new start.
        rigidbody.velocity = Vector3.zero;
        rigidbody.angularVelocity = Vector3.zero;

        wheels[0].wheelCol.motorTorque = 0;
        wheels[1].wheelCol.motorTorque = 0;
        // drive replaces this centre of mass with ShiftCent once wheelsReady is set again.
        myRigidbody.centerOfMass = -0.25f * Vector3.up;


        deltamove = Vector3.zero;
        distance = 0f;
        hasPassedTime = 0f;
    }
    //碰撞重置
    public void dalneroFunc_AfterCrashReset()
    {
        // Scalar projection of the bike's offset from the previous waypoint onto the segment,
        // computed as cos(angle) × length; 1.745329E-2 converts degrees to radians. Dividing by
        // the segment length gives a fraction, so 6 along a 10-long segment gives 0.6.
        // Vector3.Lerp clamps the fraction to 0..1, so the bike lands on the segment.
        isoToPreviousDis = Mathf.Cos(1.745329E-2f * Vector2.Angle(previousToMotodirection, previousTotargetDirection)) * (previousToMotodirection.magnitude);


        tempPos = Vector3.Lerp(mWayPoints[previousTargetCursor], mWayPoints[currentTargetCursor], isoToPreviousDis / targetToPreviousDirection.magnitude);

        tempPos += Vector3.up * 0.2f;
        // With both 0.2 lifts, the body ends 0.4 above the path point.
        myRigidbody.position = tempPos + Vector3.up * 0.2f;


        nextCursor = currentTargetCursor + 1;
        if (nextCursor >= wayPointsCount)
        {
            nextCursor = 0;
        }

        // Faces the waypoint after the current target, then clears motion and holds the brake with
        // no throttle.
        myTransform.LookAt(mWayPoints[nextCursor]);

        myRigidbody.velocity = Vector3.zero;
        myRigidbody.angularVelocity = Vector3.zero;
        steer = 0f;
        brake = true;
        accel = 0f;
    }
    public void dalneroFunc_resetMotoCtrlData()
    {
        steer = 0f;
        accel = 0f;
        brake = false;
    }
    //碰撞时阻力设为零
    public void dalneroFunc_SetAngularDrag()
    {
        // Zero angular drag while crashed lets the body spin freely; a value of 10 otherwise damps
        // rotation.
        if (isCrash)
        {
            myRigidbody.angularDrag = 0f;
        }
        else
        {
            myRigidbody.angularDrag = 10f;
        }
    }
    //设置悬挂参数
    WheelCollider setCol(WheelCollider currentCol)
    {
        // Copies the suspension, radius, mass and friction settings onto a collider. JointSpring
        // and WheelFrictionCurve are structs, so each is read, changed and assigned back; changing
        // only the copy would have no effect.
        currentCol.suspensionDistance = SuspensionDistance;
        JointSpring js = currentCol.suspensionSpring;
        js.spring = Springs;
        js.damper = Damper;
        currentCol.suspensionSpring = js;

        // With automatic radius, the collider keeps the radius it was given. Either way,
        // WheelRadius ends up holding the collider's actual radius.
        if (!ISAutomaticWheelRadius)
        {
            currentCol.radius = WheelRadius;
        }
        WheelRadius = currentCol.radius;
        currentCol.mass = WheelWeight;

        WheelFrictionCurve fw = currentCol.forwardFriction;
        fw.asymptoteValue = 5000f;
        fw.extremumSlip = 2f;
        fw.asymptoteSlip = 20f;
        fw.stiffness = TheStiffness;
        currentCol.forwardFriction = fw;

        // fw is reloaded from sidewaysFriction, so the forward curve's extremumSlip of 2 does not
        // carry over.
        fw = currentCol.sidewaysFriction;
        fw.asymptoteValue = 7500f;
        fw.asymptoteSlip = 2f;
        fw.stiffness = TheSwyStiffness;
        currentCol.sidewaysFriction = fw;
        return currentCol;
    }

    //修改中心位置，轻微晃动的感觉
    public void dalneroFunc_SetMassCenter()
    {
        // When crashed, the centre of mass is raised by 0.5 directly. Otherwise ShiftCent is
        // reset, and drive applies it on its next step.
        if (isCrash)
        {
            myRigidbody.centerOfMass = Vector3.up * 0.5f;
        }
        else
        {
            ShiftCent = new Vector3(0f, -0.25f, 0f);
        }
    }

    public void dalneroFunc_setMotoIndex(int motoID, bool ai)
    {
        // Sets top speed, torque and brake torque from the moto data table. Each stat uses the
        // saved upgrade level when it is at least tLevel and tLevel otherwise, so the level used
        // is the larger of the two. Saved levels and tLevel are read for the current player bike
        // id, while motoID selects the table row.
        int tLevel = DalneroClass_GameData_.motoLevel[DalneroClass_WholeData.CurPlayerMotoId];

        if (PlayerPrefs.GetInt("Speed" + DalneroClass_WholeData.CurPlayerMotoId) >= tLevel)
        {
            motoMaxSpeed = DalneroClass_MotoData.GetCurMotoValue(motoID, 0, PlayerPrefs.GetInt("Speed" + DalneroClass_WholeData.CurPlayerMotoId));
        }
        else
        {
            motoMaxSpeed = DalneroClass_MotoData.GetCurMotoValue(motoID, 0, tLevel);
        }
        if (PlayerPrefs.GetInt("Acc" + DalneroClass_WholeData.CurPlayerMotoId) >= tLevel)
        {
            MotoTorque = DalneroClass_MotoData.GetCurMotoValue(motoID, 2, PlayerPrefs.GetInt("Acc" + DalneroClass_WholeData.CurPlayerMotoId));
        }
        else
        {
            MotoTorque = DalneroClass_MotoData.GetCurMotoValue(motoID, 2, tLevel);
        }

        if (PlayerPrefs.GetInt("Break" + DalneroClass_WholeData.CurPlayerMotoId) >= tLevel)
        {
            BrakeTorque_ = DalneroClass_MotoData.GetCurMotoValue(motoID, 4, PlayerPrefs.GetInt("Break" + DalneroClass_WholeData.CurPlayerMotoId));
        }
        else
        {
            BrakeTorque_ = DalneroClass_MotoData.GetCurMotoValue(motoID, 4, tLevel);
        }
        currentMaxSpeed = motoMaxSpeed;
    }
    //机车轮胎初始化参数辅助
    WheelData dalneroFunc_SetWheelIndex(Transform wheel, Transform axle, float maxSteer, bool motor, float curY)
    {
        // Builds one WheelCollider on a new child object placed at the wheel's position with the
        // bike's rotation. A temporary WheelCollider is added to the wheel mesh only to read its
        // radius and is then destroyed, so the visual wheel ends up without a collider. The curY
        // argument is replaced by the axle's current local Y.
        WheelData wheelData = new WheelData();

        GameObject thisWheel = new GameObject("WheelCollider");
        thisWheel.transform.parent = transform;
        thisWheel.transform.position = wheel.position;
        thisWheel.transform.eulerAngles = transform.eulerAngles;
        curY = axle.localPosition.y;

        wheel.gameObject.AddComponent<WheelCollider>();
        WheelCollider col = (WheelCollider)thisWheel.AddComponent(typeof(WheelCollider));

        col.transform.localScale = wheel.localScale;
        col.radius = wheel.GetComponent<WheelCollider>().radius;
        Destroy(wheel.transform.GetComponent<WheelCollider>());
        col.motorTorque = 0f;
        col = setCol(col);


        wheelData.wheelTransform = wheel;
        wheelData.startPos = axle.transform.localPosition;
        wheelData.wheelRotationX = 0f;
        wheelData.axle = axle;
        wheelData.maxSteer = maxSteer;
        wheelData.motor = motor;
        wheelData.curLocalPosY = curY;
        wheelData.wheelCol = col;

        return wheelData;
    }

    //机车轮胎初始化
    void Start()
    {
        // Caches components and the start pose that reset returns to, builds both wheel colliders,
        // then enables drive and runs it once.
        myTransform = transform;
        myRigidbody = rigidbody;

        originPos = myTransform.position;
        originAngle = myTransform.eulerAngles;
        oldPos = transform.position;

        dalneroFunc_SetAngularDrag();

        hasPassedLaps = 0;
        willPassTerminal = false;
        willPassHalfWay = true;
        isWrongDirection = false;
        // A fresh two-slot array replaces the field's initial one before the slots are filled.
        wheels = new WheelData[2];

        steerRot = BikerSteer.localEulerAngles;

        bool frontDrive__0 = curDriver == WheelDriver.Front || curDriver == WheelDriver.All;
        bool backDrive__1 = curDriver == WheelDriver.Back || curDriver == WheelDriver.All;
        wheels[0] = dalneroFunc_SetWheelIndex(WheelFront, AxleFront, MaxSteerAngle, frontDrive__0, AxleFront.localPosition.y);
        wheels[1] = dalneroFunc_SetWheelIndex(WheelBack, AxleBack, 0f, backDrive__1, AxleBack.localPosition.y);

        if (isAI)
        {
            motoAngleZLerpSpeed = 0.005f;
        }
        else
        {
            motoAngleZLerpSpeed = 0.01f;
        }

        if (!isAI)
        {
            // The player's engine sound comes from the game manager instead of the inspector
            // field; AI riders keep their own.
            Engine_Audio = DalneroClass_GameManager.instance.engineAudio;
        }
        wheelsReady = true;
        drive();
    }
    /// <summary>
    /// Engine efficiency by 250-RPM bucket (efficiencyTableStep). The 22 entries cover 0 to 5499
    /// RPM, rising to 1.0 at 1750 to 2249 RPM and falling to 0.05.
    /// </summary>
    float[] efficiencyTable = new float[22]
    {
            0.6f, 0.65f, 0.7f, 0.75f, 0.8f,
            0.85f, 0.9f, 1f, 1f, 0.95f,
            0.8f, 0.7f, 0.6f, 0.5f, 0.45f,
            0.4f, 0.36f, 0.33f, 0.3f, 0.2f,
            0.1f, 0.05f
    };

    float efficiencyTableStep = 250f;
    public float backOffRpm = 100f;
    public float showDustSpeed = 10f;

    /// <summary>
    /// Torque removed per second from a driven wheel spinning faster than wantedRPM in a forward
    /// gear.
    /// </summary>
    float motorTorqueReduceSpeed = 1f;

    /// <summary>
    /// Rate factor for the handlebar easing toward the front steer angle.
    /// </summary>
    public float colTurnSpeed = 3f;
    public float volumn = 0.6f;
    /// <summary>
    /// Scales every front steer angle, so 0.75 limits full steer to three quarters of the limit.
    /// </summary>
    public float steerRatio = 0.75f;
    /// <summary>
    /// Player speed in km/h at or below which lowSpeedSteerAngle is used; above it,
    /// highSpeedSteerAngle is used.
    /// </summary>
    public float smallSteerAngleSpeed = 150f;
    public float lowSpeedSteerAngle;
    public float highSpeedSteerAngle;

    /// <summary>
    /// Runs per frame: race time, distance and displacement while the race runs, player dust
    /// placement, speed in km/h, waypoint tracking and the player's wrong-way flag. All of it is
    /// skipped in track-length test mode.
    /// </summary>
    void Update()
    {
        if (!DalneroClass_GameManager.instance.testTrackLength)
        {
            if (DalneroClass_GameManager.instance.startRace && !hasCompleteRace && !DalneroClass_GameManager.instance.hasComplete && !isCrash)
            {
                hasPassedTime += Time.deltaTime;
                // Distance in metres is speed in m/s times frame time.
                distance += myRigidbody.velocity.magnitude * Time.deltaTime;

                deltamove = myTransform.position - oldPos;
                oldPos = myTransform.position;
            }

            if (!isAI)
            {
                //尘土和车保持同方向
                if (DalneroClass_ParticleManager.instance != null)
                {
                    if (DalneroClass_ParticleManager.instance.dalneroVib_DustParticle != null)
                    {
                        dustAngle = DalneroClass_ParticleManager.instance.dalneroVib_DustParticle.transform.eulerAngles;
                        DalneroClass_ParticleManager.instance.dalneroVib_DustParticle.transform.position = dustPlayPoint.position;
                        // The dust follows dustPlayPoint and faces opposite the bike's yaw,
                        // keeping its own X and Z.
                        DalneroClass_ParticleManager.instance.dalneroVib_DustParticle.transform.eulerAngles = new Vector3(dustAngle.x, myTransform.eulerAngles.y + 180f, dustAngle.z);
                    }

                    // Brake dust starts when the player has negative accel at speeds above 0.1 in
                    // gear 2 or higher. It stops once accel returns to 0 or speed drops below 0.1.
                    if (!DalneroClass_ParticleManager.instance.dalneroVib_isPlayingBrakeDust && accel < 0f && speed > 0.1f && currentGear > 1)
                    {
                        DalneroClass_ParticleManager.instance.dalneroFunc_FXplay(DalneroClass_ParticleManager.ParticleType.BrakeDust);
                    }
                    else if (DalneroClass_ParticleManager.instance.dalneroVib_isPlayingBrakeDust)
                    {
                        if (DalneroClass_PTools_.isFloatEqual(0f, accel) || speed < 0.1f)
                        {
                            DalneroClass_ParticleManager.instance.dalneroFunc_FXstop(DalneroClass_ParticleManager.ParticleType.BrakeDust);
                        }
                    }
                }

            }
            // Metres per second times 3.6 gives km/h, so 10 m/s is 36 km/h.
            speed = myRigidbody.velocity.magnitude * 3.6f;
            //目标不同判断方向
            getTarget();


            if (!isAI)
            {
                // Only the player's flag is set here; an AI rider's isWrongDirection is not
                // changed by this method.
                isWrongDirection = recogniseDirection();
            }
        }
    }
}
