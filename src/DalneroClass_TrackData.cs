/*
 * Holds static race-track data: a fixed list of nine display names, and an array of TrackInfo
 * records that the static constructor fills once, the first time any static member of the class is
 * used. Each record is built in its own block. The block creates local arrays of six start
 * positions, six matching rotation vectors and six lane values. It then passes them, together with
 * scene, lightmap, sky and waypoint names, colors and vectors, to the TrackInfo constructor. Other
 * code reads the two static arrays by index. Nothing in this class changes them after
 * construction.
 */
using System;
using UnityEngine;
using UnityEngine.Serialization;
using Object = UnityEngine.Object;
using Random = System.Random;

/// <summary>
/// 场景数据,关于场景的id之类的数据,放在这里.
/// </summary>
public class DalneroClass_TrackData : MonoBehaviour
{
    /// <summary>
    /// 关卡对应的关卡数据的索引.
    /// </summary>
    [FormerlySerializedAs ("allTrack")]
    public static TrackInfo[] All_Track;

    /// <summary>
    /// 关卡名.
    /// </summary>
    [FormerlySerializedAs ("trackName")]
    public static string[] Track_Name =
    {
        "Mountain Track",
        "Holland Track",
        "Argentina Track",
        "Indiana Track",
        "Brazil Track 01",
        "Brazil Track 02",
        "Japan Track",
        "Malaysia Track",
        "Italy Track",
    };

#region 对应游戏场景.

    /// <summary>
    /// C# runs this static constructor once, before the first access to All_Track or Track_Name,
    /// and the Track_Name field initializer runs before this body. An exception thrown here makes
    /// every later access to the class fail with TypeInitializationException, so each index written
    /// below must stay within the array length set on the next line.
    /// </summary>
    static DalneroClass_TrackData () {
        // Five slots, indices 0 to 4, one per block below, while Track_Name lists nine names.
        // Every one of the five slots is assigned here, so none is left null. Reading index 5 or
        // above throws IndexOutOfRangeException.
        All_Track = new TrackInfo[5];

#region 满泽路跑道.
        {
            // Six start points laid out as two rows of three. Within the first row x grows by
            // about 4 and z falls by about 4 to 5 per slot (-114.16 to -110.16 in x, -126.8 to
            // -130.82 in z). The second row repeats that pattern shifted by roughly -1.4 in x and
            // -7.5 in z. The entries pair index by index with rotations and lanes, so all three
            // arrays must keep the same length and order.
            var pos = new[]
            {
                new Vector3 (-114.16f, -2.4f, -126.8f),
                new Vector3 (-110.16f, -2.4f, -130.82f),
                new Vector3 (-106.45f, -2.4f, -135.93f),
                new Vector3 (-115.57f, -2.4f, -134.34f),
                new Vector3 (-111.86f, -2.4f, -139.81f),
                new Vector3 (-108.12f, -2.4f, -144.76f)
            };
            // Every slot gets the same vector, with 10.7 on the y component only, so all six
            // entries share one value; a per-slot change goes in the matching index.
            var rotations = new[]
            {
                new Vector3 (0, 10.7f, 0),
                new Vector3 (0, 10.7f, 0),
                new Vector3 (0, 10.7f, 0),
                new Vector3 (0, 10.7f, 0),
                new Vector3 (0, 10.7f, 0),
                new Vector3 (0, 10.7f, 0)
            };
            // Lane values in the same six-slot order as pos: Left, Mid, then default(CurrentRoad),
            // which is whichever CurrentRoad member has the value zero. The three-value cycle
            // repeats for the second row.
            var lanes = new CurrentRoad[]
            {
                CurrentRoad.Left,
                CurrentRoad.Mid,
                default (CurrentRoad),
                CurrentRoad.Left,
                CurrentRoad.Mid,
                default (CurrentRoad),
            };
            // Arguments are positional, so their order must match the TrackInfo constructor
            // exactly. The second argument is the literal text "null", a non-null string. The
            // integer 6 equals the length of pos, rotations and lanes, while the bool array holds
            // eight values, five true then three false.
            All_Track[0]
                = new TrackInfo (
                                 "SpeedwayForAGT",
                                 "null",
                                 "highloadAGT",
                                 "agt_map",
                                 Vector3.zero,
                                 Vector3.zero,
                                 "LightmapFarAGT",
                                 "LightProbesAGT",
                                 "sky",
                                 new Color (0.0f, 0f, 0f, 1.0f),
                                 "WayPointAGT",
                                 new Vector3 (-2.19f, 0, -1.25f),
                                 Vector3.zero,
                                 new Vector3 (-7.2f, 2.0f, 1.2f),
                                 new Vector3 (30.0f, 90.0f, 0),
                                 6,
                                 new Color (0.52f, 0.52f, 0.52f, 1),
                                 pos,
                                 rotations,
                                 new[]
                                 {
                                     true, true, true, true, true, false, false, false
                                 },
                                 lanes);
        }
#endregion

#region 荷兰跑道.
        {
            // Here x falls and z rises from slot to slot, the reverse of the first block. The
            // second row sits 4.6 to 7.5 further along z than the first, for example 268.5 to
            // 273.1 from slot 0 to slot 3.
            var pos = new[]
            {
                new Vector3 (-72.73f, 5.4f, 268.5f),
                new Vector3 (-77.1f, 5.4f, 268.7f),
                new Vector3 (-82.2f, 5.4f, 269.3f),
                new Vector3 (-75.2f, 5.4f, 273.1f),
                new Vector3 (-79.9f, 5.4f, 274),
                new Vector3 (-86.2f, 5.4f, 276.8f)
            };
            // All six share a y value of 151.72, repeated per slot so that index i here always
            // belongs with pos[i].
            var rotations = new[]
            {
                new Vector3 (0, 151.72f, 0),
                new Vector3 (0, 151.72f, 0),
                new Vector3 (0, 151.72f, 0),
                new Vector3 (0, 151.72f, 0),
                new Vector3 (0, 151.72f, 0),
                new Vector3 (0, 151.72f, 0)
            };

            // Same Left, Mid, default pattern as the first block; indices must stay aligned with
            // pos.
            var lanes = new CurrentRoad[]
            {
                CurrentRoad.Left,
                CurrentRoad.Mid,
                default (CurrentRoad),
                CurrentRoad.Left,
                CurrentRoad.Mid,
                default (CurrentRoad),
            };
            // Fills slot 1 with the same argument layout as slot 0; only the names, the vectors
            // and the gray color differ, and the fifth and sixth vectors are still Vector3.zero.
            All_Track[1]
                = new TrackInfo (
                                 "trackForMountains",
                                 "null",
                                 "highLoadMountain",
                                 "mountain_map",
                                 Vector3.zero,
                                 Vector3.zero,
                                 "LightmapFarMountain",
                                 "LightProbesMountain",
                                 "sky",
                                 new Color (0.0f, 0f, 0f, 1.0f),
                                 "WayPoints",
                                 new Vector3 (-2.16f, 0, -1.5f),
                                 Vector3.zero,
                                 new Vector3 (0.0f, 1, 2),
                                 new Vector3 (30.0f, 180.0f, 0),
                                 6,
                                 new Color (0.62f, 0.62f, 0.62f, 1),
                                 pos,
                                 rotations,
                                 new[]
                                 {
                                     true, true, true, true, true, false, false, false
                                 },
                                 lanes);
        }

        //印第安纳跑道.
        {
            // The second row reuses the first row's x values exactly (47.52, 52.53, 57.03) and
            // moves each slot back in z. The shift is 8.66 for slot 0 (-33.2 to -41.86) and grows
            // to 9.64 for slot 2.
            var pos = new[]
            {
                new Vector3 (47.52f, -13.2f, -33.2f),
                new Vector3 (52.53f, -13.2f, -37.19f),
                new Vector3 (57.03f, -13.2f, -41.86f),
                new Vector3 (47.52f, -13.2f, -41.86f),
                new Vector3 (52.53f, -13.2f, -45.9f),
                new Vector3 (57.03f, -13.2f, -51.5f)
            };
            // All components are zero for every slot.
            var rotations = new[]
            {
                Vector3.zero,
                Vector3.zero,
                Vector3.zero,
                Vector3.zero,
                Vector3.zero,
                Vector3.zero,
            };
            // Lane order matches the other blocks slot for slot.
            var lanes = new CurrentRoad[]
            {
                CurrentRoad.Left,
                CurrentRoad.Mid,
                default (CurrentRoad),
                CurrentRoad.Left,
                CurrentRoad.Mid,
                default (CurrentRoad),
            };
            // Slot 2 is the only record whose fifth argument is non-zero (182.79, 72.27, -330.19)
            // and whose sky name is not "sky"; everything else follows the shared layout.
            All_Track[2]
                = new TrackInfo (
                                 "speedwayForIndiana",
                                 "null",
                                 "highLoadIndiana",
                                 "map_indiana",
                                 new Vector3 (182.79f, 72.27f, -330.19f),
                                 Vector3.zero,
                                 "LightmapFarIndiana",
                                 "LightProbesIndiana",
                                 "skybox_yd",
                                 new Color (0.0f, 0f, 0f, 1.0f),
                                 "WayPointIndiana",
                                 new Vector3 (-2.66f, 0, -1.03f),
                                 Vector3.zero,
                                 new Vector3 (-0.07f, 0.23f, 1f),
                                 new Vector3 (30.0f, 180.0f, 0),
                                 6,
                                 new Color (0.52f, 0.52f, 0.52f, 1),
                                 pos,
                                 rotations,
                                 new[]
                                 {
                                     true, true, true, true, true, false, false, false
                                 },
                                 lanes);
        }
#endregion

#region /巴西跑道.
        {
            // Same grid shape as the previous block: the second row repeats the first row's x
            // values and steps z back, by 7.67 for slot 0 (-193.9 to -201.57).
            var pos = new[]
            {
                new Vector3 (140.61f, 0.2f, -193.9f),
                new Vector3 (144.25f, 0.2f, -197.58f),
                new Vector3 (147.27f, 0.2f, -201.57f),
                new Vector3 (140.61f, 0.2f, -201.57f),
                new Vector3 (144.25f, 0.2f, -205.9f),
                new Vector3 (147.27f, 0.2f, -210.39f)
            };
            // All-zero rotations, as in slot 2.
            var rotations = new[]
            {
                Vector3.zero,
                Vector3.zero,
                Vector3.zero,
                Vector3.zero,
                Vector3.zero,
                Vector3.zero,
            };

            // Six lanes, one per entry of pos.
            var lanes = new CurrentRoad[]
            {
                CurrentRoad.Left,
                CurrentRoad.Mid,
                default (CurrentRoad),
                CurrentRoad.Left,
                CurrentRoad.Mid,
                default (CurrentRoad),
            };
            // Slot 3 is the only record whose second argument is a real name, "arrow1Brazil". The
            // other four pass the literal string "null", which is a non-null string value.
            All_Track[3]
                = new TrackInfo (
                                 "speedWayForBrazil",
                                 "arrow1Brazil",
                                 "highloadBrazil",
                                 "map01_br",
                                 Vector3.zero,
                                 Vector3.zero,
                                 "LightmapFarBrazil",
                                 "LightProbesBrazil",
                                 "sky",
                                 new Color (0.0f, 0f, 0f, 1.0f),
                                 "WayPointBrazil1",
                                 new Vector3 (-2.5f, 0, -0.8f),
                                 Vector3.zero,
                                 new Vector3 (-0.07f, 0.05f, 1),
                                 new Vector3 (30.0f, 180.0f, 0),
                                 6,
                                 new Color (0.52f, 0.52f, 0.52f, 1),
                                 pos,
                                 rotations,
                                 new[]
                                 {
                                     true, true, true, true, true, false, false, false
                                 },
                                 lanes);
        }
#endregion

#region 米兰跑道.
        {
            // Here the rows are split along x instead of z. The second row keeps the first row's z
            // values (-4.7, -1.95, 0.88) and adds roughly 6.9 to 7.8 to x, for example 21.76 to
            // 28.62 for slot 0.
            var pos = new[]
            {
                new Vector3 (21.76f, 0.1f, -4.7f),
                new Vector3 (25.1f, 0.1f, -1.95f),
                new Vector3 (28.73f, 0.1f, 0.88f),
                new Vector3 (28.62f, 0.1f, -4.7f),
                new Vector3 (32.4f, 0.1f, -1.95f),
                new Vector3 (36.55f, 0.1f, 0.88f)
            };
            // Each slot has 270 on y, equal to the y component of the fifteenth constructor
            // argument below.
            var rotations = new[]
            {
                new Vector3 (0, 270, 0),
                new Vector3 (0, 270, 0),
                new Vector3 (0, 270, 0),
                new Vector3 (0, 270, 0),
                new Vector3 (0, 270, 0),
                new Vector3 (0, 270, 0),
            };
            // Lane pattern identical to every other block.
            var lanes = new CurrentRoad[]
            {
                CurrentRoad.Left,
                CurrentRoad.Mid,
                default (CurrentRoad),
                CurrentRoad.Left,
                CurrentRoad.Mid,
                default (CurrentRoad),
            };
            // Last slot written; after this line all five entries of All_Track are set. Adding a
            // track means raising the array size above and appending another block with its own
            // index.
            All_Track[4]
                = new TrackInfo (
                                 "speedWayForMugello",
                                 "null",
                                 "highLoadMugo",
                                 "Italy_map",
                                 Vector3.zero,
                                 Vector3.zero,
                                 "LightmapFarMugo",
                                 "LightProbesMugo",
                                 "sky",
                                 new Color (0.0f, 0f, 0f, 1.0f),
                                 "WaypointMugo",
                                 new Vector3 (-2.26f, 0.0f, -1.5f),
                                 Vector3.zero,
                                 new Vector3 (-0.12f, 0.07f, -4.09f),
                                 new Vector3 (30.0f, 270.0f, 0),
                                 6,
                                 new Color (0.62f, 0.62f, 0.62f, 1),
                                 pos,
                                 rotations,
                                 new[]
                                 {
                                     true, true, true, true, true, false, false, false
                                 },
                                 lanes);
        }
#endregion
    }
#endregion
}
