/*
 * Runs a simulated loading screen whose percentage lives in static fields of DalneroClass_Loading.
 * Start optionally shows the selected track's picture and picks a hint line for normal races by
 * play method. It destroys the screen at once if the game state is InGame or HomePage. Otherwise
 * Update raises the percentage by one per frame while spinning a circle. On passing 100 it clamps,
 * sets the done flag, hands control to the biker show menu or initialises the main menu, and
 * destroys itself.
 */
using UnityEngine;

public class DalneroClass_FakeLoadingMenu : MonoBehaviour
{
	[UnityEngine.Serialization.FormerlySerializedAs("progressTXT")]
	public UILabel ProgressLabel;
	
	public static DalneroClass_FakeLoadingMenu instance;
	
	[UnityEngine.Serialization.FormerlySerializedAs("circleSprite")]
	public Transform CirclePic;
	[UnityEngine.Serialization.FormerlySerializedAs("rotateSpeed")]
	public float RotateSpeed=20;
	
	[UnityEngine.Serialization.FormerlySerializedAs("description")]
	public UILabel Description_Label;
	/// <summary>
	/// Indexed in Start: 0 for PlayMethod.Normal, 1 for KnockOut and 2 for TimeTrail.
	/// </summary>
	private string[] desStr=new string[] {
		"Obtain Top 3 to unlock the next level",
		"Make sure you are not the last one at then end of timing",
		"Arrive the Checkpoint before time up"
	};
	
	[UnityEngine.Serialization.FormerlySerializedAs("currentTrack")]
	public UITexture CurrentTrack_Texture;
	public Texture [] AllTrackTextures;
	private string[] trackTextureName=new string[] {
		"agt",
		"mountain",
		"indiana","br01",
		"italy","br02",
		"holland",
		"japan",
		"malaysia"
	};
	
	Vector2[] trackTextureSize=new Vector2[] {
		new Vector2(426,230),
		new Vector2(417,191),
		new Vector2(333,223),
		new Vector2(377,211),
		new Vector2(371,276),
		new Vector2(307,209),
		new Vector2(214,184),
		new Vector2(287,219),
		new Vector2(389,179)
	};

	void Awake()
	{
		instance = this;
	}

	void HideFakeLoadingmenu()
	{	
		Destroy(gameObject);
		Resources.UnloadUnusedAssets();
		System.GC.Collect();
	}

	private void OnDestroy()
	{
		instance = null;
	}
	
	private void SetTrackSize()
	{
		CurrentTrack_Texture.mainTexture=GetTrackTex(DalneroClass_WholeData.CurTrack_Id);
		// The displayed size is fixed at 512 by 256 whatever the texture's own size.
		CurrentTrack_Texture.width=512;
		CurrentTrack_Texture.height=256;
	}
	
	Texture GetTrackTex(int _id)
	{
		// An id below zero or past the end of AllTrackTextures falls back to texture 0.
		if(_id<0 || _id>AllTrackTextures.Length-1)
		{
			_id=0;
		}
		return	AllTrackTextures[_id];
	}
	
	// Use this for initialization
	void Start ()
	{
		if(DalneroClass_Loading.showTrack==false)
		{
			CurrentTrack_Texture.gameObject.SetActiveRecursively(false);
		}else{
		   SetTrackSize();
		}
		
		if(Description_Label!=null)
		{			
			if(DalneroClass_WholeData.Cur_RaceType==RaceType.Normal)
			{
				Description_Label.gameObject.SetActiveRecursively(true);
				if(DalneroClass_WholeData.Cur_PlayMethod==PlayMethod.Normal)
				{
					Description_Label.text=desStr[0];
				}else if(DalneroClass_WholeData.Cur_PlayMethod==PlayMethod.KnockOut)
				{
					Description_Label.text=desStr[1];
				}else if(DalneroClass_WholeData.Cur_PlayMethod==PlayMethod.TimeTrail)
				{
					Description_Label.text=desStr[2];
				}
			}else{
				Description_Label.gameObject.SetActiveRecursively(false);
			}
		}
		
		if(DalneroClass_WholeData.GameState_==GameState.InGame || DalneroClass_WholeData.GameState_==GameState.HomePage)
		{
			HideFakeLoadingmenu();
		}
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		if(DalneroClass_Loading.dalneroVib_haveGet100==false)
		{
			// The step is per frame, not per second. Starting from 0, frame 101 gives 101, which
			// is clamped back to 100 and ends the load.
			DalneroClass_Loading.dalneroVib_progressValue+=1;
			if(DalneroClass_Loading.dalneroVib_progressValue>100)
			{
				DalneroClass_Loading.dalneroVib_progressValue=100;
				DalneroClass_Loading.dalneroVib_haveGet100=true;
				if(DalneroClass_BikerShowMenu.instance!=null)
				{
					DalneroClass_BikerShowMenu.instance.AutoContinue_();
				}else if(DalneroClass_BeginMenu.IsfirstTimeEnter==false && DalneroClass_MainMenuManagerMenu.instance!=null && DalneroClass_Terrace.ISWaitFake_LoadingOver==true)
				{
					DalneroClass_MainMenuManagerMenu.instance.init();				
				}
				HideFakeLoadingmenu();
			}
			
			ProgressLabel.text=DalneroClass_Loading.dalneroVib_progressValue.ToString()+"%";
			// Turns at RotateSpeed degrees per second by lowering z, independent of the
			// frame-based progress.
			CirclePic.localEulerAngles=new Vector3(0,0,(CirclePic.localEulerAngles.z-Time.deltaTime*RotateSpeed));
		}
	}
}
