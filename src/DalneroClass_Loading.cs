/*
 * Runs an intermediate loading scene. loadLevel stores the target scene name in a static field and
 * switches to the "Loading" scene. When this component starts there, it either sets up a track
 * preview and mode description or hides them when the target is MainMenu, then begins loading the
 * target asynchronously. Each frame, Update publishes the progress as a whole percent in a static
 * field and a label, and spins a circle sprite. Start reads nextLevelName, so loadLevel must have
 * been called before the Loading scene starts.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.Serialization;


public class DalneroClass_Loading : MonoBehaviour {

	private static string 					nextLevelName;
	private static readonly string  LoadingLevelName = "Loading";
	/// <summary>
	/// Records the destination first, because the Loading scene's Start reads it once it opens.
	/// </summary>
	public static void loadLevel (string nextLevel){
		Debug.LogError ("zzz16");
		nextLevelName = nextLevel;
		Application.LoadLevel (LoadingLevelName);
	}


	private AsyncOperation 				asynOp;
	[FormerlySerializedAs("progress")]	public static int 					dalneroVib_progressValue;
	[FormerlySerializedAs("hasGet100")]	public static bool 					dalneroVib_haveGet100;
	[FormerlySerializedAs("progressTXT")]	public UILabel				dalneroVib_progressTeXT;
	[FormerlySerializedAs("circleSprite")]	public Transform 			dalneroVib_CircleSprite;
	[FormerlySerializedAs("rotateSpeed")]	public float 				dalneroVib_rotateSpeed;
	[FormerlySerializedAs("description")]	public UILabel				dalneroVib_Description;
	[FormerlySerializedAs("currentTrack")]	public UITexture			dalneroVib_CurrentTrack;
	public Texture[] AllTrackTextures;
	/// <summary>
	/// trackTextureSize is indexed by the same track ID as AllTrackTextures. Each entry gives the
	/// pixel width and height applied to the preview UITexture.
	/// </summary>
	private string[] trackTextureName= new string[]{"agt","mountain","indiana","br01","italy","br02","holland","japan","malaysia"};
	/// <summary>
	/// The order matches PlayMethod Normal, KnockOut and TimeTrail, as selected in Start.
	/// </summary>
	private string[] desStr=new string[]{ "Obtain Top 3 to unlock the next level", "Make sure you are not the last one at then end of timing","Arrive the Checkpoint before time up"};
	private Vector2[] trackTextureSize=new Vector2[]{new Vector2(426f,230f),new Vector2(417f,191f),new Vector2(333f,223f),
		new Vector2(377f,211f),new Vector2(371f,276f),new Vector2(307f,209f),new Vector2(214f,184f),new Vector2(287f,219f),new Vector2(389f,179f)};

	/// <summary>
	/// Set true when Start shows a track preview and false when the target is MainMenu.
	/// </summary>
	public static bool showTrack= false;
	IEnumerator loadScene(){
		asynOp = Application.LoadLevelAsync (nextLevelName);
		yield return asynOp;
	}
	
	private void setTrackTexture(){
		dalneroVib_CurrentTrack.mainTexture = GetTrackTex (DalneroClass_WholeData.CurTrack_Id);

		dalneroVib_CurrentTrack.width = (int)trackTextureSize[DalneroClass_WholeData.CurTrack_Id].x;
		dalneroVib_CurrentTrack.height = (int)trackTextureSize[DalneroClass_WholeData.CurTrack_Id].y;
	}
	
	/// <summary>
	/// Out-of-range IDs fall back to the first texture. For example, ID 12 with nine textures
	/// returns AllTrackTextures[0].
	/// </summary>
	private Texture GetTrackTex(int _id){	
		if (_id < 0 || _id > AllTrackTextures.Length-1) {
			_id = 0;
		}
		return AllTrackTextures[_id];
	}
	
	
	void Start () {
		// When heading to MainMenu, both the preview and the description are hidden.
		if (nextLevelName.CompareTo ("MainMenu") == 0) {
			dalneroVib_CurrentTrack.gameObject.SetActiveRecursively(false);
			showTrack = false;
			if(dalneroVib_Description!=null)
				dalneroVib_Description.gameObject.SetActiveRecursively(false);
		} else {
						setTrackTexture ();
			showTrack = true;
						if(dalneroVib_Description!=null){
							// The description appears only for RaceType.Normal. A PlayMethod
							// outside the three listed keeps the label's existing text.
							if(DalneroClass_WholeData.Cur_RaceType == RaceType.Normal){
								dalneroVib_Description.gameObject.SetActiveRecursively(true);
								if(DalneroClass_WholeData.Cur_PlayMethod==PlayMethod.Normal){
									dalneroVib_Description.text=desStr[0];
								}
								else if(DalneroClass_WholeData.Cur_PlayMethod==PlayMethod.KnockOut){
									dalneroVib_Description.text=desStr[1];
								}
								else if(DalneroClass_WholeData.Cur_PlayMethod==PlayMethod.TimeTrail){
									dalneroVib_Description.text=desStr[2];
								}
							}
							else
								dalneroVib_Description.gameObject.SetActiveRecursively(false);
						}
				}

		DalneroClass_Terrace.hideFeatureView ();
		dalneroVib_haveGet100 = false;
		// Frees assets left from the previous scene before the next one starts loading.
		Resources.UnloadUnusedAssets();
		System.GC.Collect();
		// StartCoroutine runs loadScene up to its first yield straight away, so asynOp is assigned
		// before the first Update reads it.
		StartCoroutine (loadScene ());
	}

	void Update () {
		// progress runs from 0 to 1, so 0.45 becomes 45, and the cast truncates 0.457 to 45.
		dalneroVib_progressValue = (int) (asynOp.progress * 100);
		// Subtracts rotateSpeed degrees per second from z, so the sprite turns at the same rate
		// whatever the frame rate.
		dalneroVib_CircleSprite.localEulerAngles = new Vector3 (0, 0, (dalneroVib_CircleSprite.localEulerAngles.z - dalneroVib_rotateSpeed*Time.deltaTime));
		dalneroVib_progressTeXT.text = dalneroVib_progressValue.ToString()+"%";
	}
}
