using Ideal;
using UnityEngine;
using UnityEngine.Serialization;

/// <summary>
/// Shared values for the whole game, kept in static fields. The FormerlySerializedAs attributes
/// have no effect on static members or const values, because Unity does not serialize them.
/// </summary>
public class DalneroClass_WholeData : MonoBehaviour
{
    /// <summary>
    /// 是否可以点击视频奖励.
    /// </summary>
    [FormerlySerializedAs ("canPressVedioReward")]
    public static bool IsCanPressVedio = false;

    /// <summary>
    /// 颜色索引.
    /// </summary>
    [FormerlySerializedAs ("currentColorIndex")]
    public static int CurCorlourIndex = -1;

    /// <summary>
    /// 当前关卡.
    /// </summary>
    [FormerlySerializedAs ("currentLevel")]
    public static LevelStruct CurLevel = default (LevelStruct);

    /// <summary>
    /// 玩家目前选择的Moto属性
    /// </summary>
    [FormerlySerializedAs ("currentPlayerMotoID")]
    public static int CurPlayerMotoId = 0;

    /// <summary>
    /// 当前玩法.
    /// </summary>
    [FormerlySerializedAs ("currentPlayMethod")]
    public static PlayMethod Cur_PlayMethod = PlayMethod.Normal;

    /// <summary>
    /// 当前比赛类型.
    /// </summary>
    [FormerlySerializedAs ("currentRaceType")]
    public static RaceType Cur_RaceType = RaceType.Normal;

    /// <summary>
    /// 当前场景ID.
    /// </summary>
    [FormerlySerializedAs ("currentTrackID")]
    public static int CurTrack_Id = 0;

    /// <summary>
    /// 游戏状态.
    /// </summary>
    [FormerlySerializedAs ("gameState")]
    public static GameState GameState_ = GameState.Loading;

    /// <summary>
    /// 手机性能是否足够好.
    /// </summary>
    [FormerlySerializedAs ("isGoodDevice")]
    public static bool IsGoodDevice = true;

    /// <summary>
    /// 是否开启重力.
    /// </summary>
    [FormerlySerializedAs ("isGravityControl")]
    public static bool IsGravity = true;

    #region 游戏场景.

    /// <summary>
    /// 赛道圈数.
    /// </summary>
    [FormerlySerializedAs ("laps")]
    public static int LapNum = 3;

    #region MOTO.

    /// <summary>
    /// Bikes的颜色.
    /// </summary>
    [FormerlySerializedAs ("motoColor")]
    public static Color[] MotoColor = new[]
    {
        new Color (1f, 1f, 1f, 1f), new Color (1f, 1f, 1f, 1f), new Color (1f, 1f, 1f, 1f),
        new Color (1f, 1f, 1f, 1f), new Color (1f, 1f, 1f, 1f)
    };

    /// <summary>
    /// 摩托的默认颜色索引.
    /// </summary>
    [FormerlySerializedAs ("motoDefaultColorIndex")]
    public static int[] MotoDefaultColourIndex = new int[PlayerMotoNum];

    /// <summary>
    /// 玩家摩托数
    /// </summary>
    [FormerlySerializedAs ("playerMotoNum")]
    public const int PlayerMotoNum = 10;

    /// <summary>
    /// 颜色卡片数
    /// </summary>
    [FormerlySerializedAs ("motoColorNum")]
    public const int MotoColourCount = 5;

    /// <summary>
    /// BIKE的levels的数量.
    /// </summary>
    [FormerlySerializedAs ("motoMaxLevel")]
    public const int MotoMax_Lv = 6;

    /// <summary>
    /// 旗杆数量
    /// </summary>
    [FormerlySerializedAs ("flagCount")]
    public const int FlagNum = 4;
    #endregion

#region 圈数.
    /// <summary>
    /// 最大圈数.
    /// </summary>
    [FormerlySerializedAs ("MAX_LAPS")]
    public const int MAX_LAPNum = 9;

    /// <summary>
    /// 最小圈数.
    /// </summary>
    [FormerlySerializedAs ("MIN_LAPS")]
    public const int Min_LapNum = 1;

    /// <summary>
    /// 最大赛道数.
    /// </summary>
    [FormerlySerializedAs ("maxTrackNum")]
    public const int Max_TrackCount = 9;

    /// <summary>
    /// 上一个状态.
    /// </summary>
    [FormerlySerializedAs ("previousState")]
    public static GameState BeforeState = GameState.NULL;

    /// <summary>
    /// 名次.
    /// </summary>
    [FormerlySerializedAs ("rankString")]
    public static string[] RankLabeltxt = { "1st", "2nd", "3rd", "4th", "5th", "6th" };

    /// <summary>
    /// 对比赛名次的奖励.比例,第1到第6名.
    /// </summary>
    [FormerlySerializedAs ("rewardRatioWithRank")]
    public static float[] rewardWithRankRatio = { 1.5f, 1.2f, 1f, 0.7f, 0.5f, 0.3f };

    /// <summary>
    /// 解锁下一级的等级的状态
    /// </summary>
    [FormerlySerializedAs ("unlockNextLevelSuccess")]
    public static bool unlockNextLv_Success = false;

#endregion

    /// <summary>
    /// 初始化部分.
    /// </summary>
    public static void init () {
        // Copies saved settings into the session values. This must run after the save data is
        // loaded, or it copies default values.
        CurTrack_Id = DalneroClass_GameData_.currentTrack;
        CurPlayerMotoId = DalneroClass_GameData_.currentPlayerMoto;
        IsGravity = DalneroClass_GameData_.isGravityControl;
        // Takes the color index for the current bike, so CurPlayerMotoId must be a valid index
        // into motoColorIndex (presumably 0 to PlayerMotoNum - 1, that is 0 to 9).
        CurCorlourIndex = DalneroClass_GameData_.motoColorIndex[CurPlayerMotoId];
    }
#endregion
}
