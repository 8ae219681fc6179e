/*
 * Holds Inspector-assigned references for one level entry in the level list: the track button and
 * background, race label, rank display with cup and number, lock icon, three unlock sprites and a
 * position label. It has no logic. FormerlySerializedAs keeps values saved under the older field
 * names.
 */
using UnityEngine;
using UnityEngine.Serialization;

public class DalneroClass_LevelItems : MonoBehaviour {

	[FormerlySerializedAs("btTrack")]	public UIButton			dalneroVib_TrackBtn;
	[FormerlySerializedAs("trackBackground")]	public UITexture		dalneroVib_trackBg;
	[FormerlySerializedAs("raceLabel")]	public UILabel			dalneroVib_RaceLabel;
	[FormerlySerializedAs("rankObj")]	public GameObject 		dalneroVib_RankObj;
	[FormerlySerializedAs("cup")]	public UITexture 		dalneroVib_cupTexture;
	[FormerlySerializedAs("rankNum")]	public UILabel 	    	dalneroVib_RankNumLabel;
	[FormerlySerializedAs("lockIcon")]	public GameObject 	    dalneroVib_lockIcon;

	/// <summary>
	/// These three sprites make up the unlock visuals. This class only exposes them, so whatever
	/// animates them must fetch them through these fields.
	/// </summary>
	[FormerlySerializedAs("unlockUp")]	public UISprite			dalneroVib_UpUnlock;
	[FormerlySerializedAs("unlockDown")]	public UISprite			dalneroVib_DownUnlock;
	[FormerlySerializedAs("unlockGlare")]	public UISprite			dalneroVib_GlareUnlock;
	
	[FormerlySerializedAs("levelID")]	public UILabel          PosName;
}
