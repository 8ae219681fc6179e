/*
 * Shows the quick-race track picker and starts a single-lap normal race. Both a track button and
 * the Next button store the chosen track id in DalneroClass_WholeData and DalneroClass_GameData_,
 * save, and load the Racing scene. Next takes the id from the scroll view's current pick, while a
 * track button finds its id by matching names. Show and hide pair DalneroClass_Terrace's feature
 * view with the menu.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Serialization;

public class DalneroClass_QuickStartMenu : MonoBehaviour
{
	[HideInInspector]
	[FormerlySerializedAs("thisRoot")]
	public UIRoot dalneroVib_thisUIRoot;
	[FormerlySerializedAs("normalColor")]
    public Color dalneroVib_NormalColor;
	[FormerlySerializedAs("selectedColor")]
    public Color dalneroVib_SelectedColor;
	
	[FormerlySerializedAs("scroll")]
	public Transform dalneroVib_Thescroll;
	[FormerlySerializedAs("myscrollview")]
	public DalneroClass_ScrollView dalneroVib_myscrollview_cs;
	[FormerlySerializedAs("btTrack")]
	public GameObject[] dalneroVib_TrackBtn = new GameObject[DalneroClass_WholeData.Max_TrackCount];
	[FormerlySerializedAs("NextBtn")]
	public GameObject dalneroVib_NextBtn;

	#region  instance
	public static DalneroClass_QuickStartMenu instance;
	#endregion
	
	void Awake ()
	{
		instance = this;

        UIEventListener.Get(dalneroVib_NextBtn).onClick = btnNext;
		// Only the tracks TrackData holds can be picked, though the list names nine.
		for(int i = 0; i<DalneroClass_TrackData.All_Track.Length; i++)
		{
			UIEventListener.Get(dalneroVib_TrackBtn[i]).onClick = selectTrack;
		}
	}
	
	public void dalneroFunc_QuickGameHide()
	{	
		DalneroClass_Terrace.hideFeatureView();

		Destroy(gameObject);
	}
	
	void dalneroFunc_NormalScale()
	{
		foreach (Transform child in transform.GetComponentsInChildren<Transform>())
		{
			child.localScale = Vector3.one;
		}

		// The UI root comes from the main-menu manager when one exists, otherwise from the game
		// manager; if neither exists, the field keeps its old value.
		if(DalneroClass_MainMenuManagerMenu.instance != null)
		{
			dalneroVib_thisUIRoot = DalneroClass_MainMenuManagerMenu.instance.dalneroVib_thisUIRoot;
		}
		else if(DalneroClass_GameManager.instance != null)
		{
			dalneroVib_thisUIRoot = DalneroClass_GameManager.instance.thisRoot;
		}
	}
	
	void OnDestroy()
	{
		instance = null;
	}
	
	void btnNext(GameObject obj)
	{
        Debug.LogError("zzz17");
		// The scroll view's current pick is used unchanged as the track id.
		int trackId = dalneroVib_myscrollview_cs.curPickItem;
		DalneroClass_WholeData.Cur_PlayMethod = PlayMethod.Normal;
		DalneroClass_WholeData.LapNum = 1;
		DalneroClass_AudioManager.instance.play(AudioType.Button_Press);
		DalneroClass_WholeData.CurTrack_Id = trackId;
		DalneroClass_GameData_.setCurrent_Track_ID(DalneroClass_WholeData.CurTrack_Id);
		DalneroClass_GameData_.saveData();
		
		DalneroClass_Loading.loadLevel("Racing");
	}
	
	// obtain track id.
	void selectTrack(GameObject obj)
	{
		DalneroClass_WholeData.Cur_PlayMethod = PlayMethod.Normal;
		DalneroClass_WholeData.LapNum = 1;
		DalneroClass_AudioManager.instance.play(AudioType.Button_Press);

		for(int i = 0; i<DalneroClass_WholeData.Max_TrackCount; i++)
		{
			// Matching is by object name, so track buttons need distinct names. Index i becomes
			// the id; for example, the third button gives id 2.
			if (obj.name.CompareTo(dalneroVib_TrackBtn[i].name) == 0)
			{
				DalneroClass_WholeData.CurTrack_Id = i;
				DalneroClass_GameData_.setCurrent_Track_ID(DalneroClass_WholeData.CurTrack_Id);
				DalneroClass_GameData_.saveData();
				
				DalneroClass_Loading.loadLevel("Racing");
			}
		}
		
	}
	
	public void dalneroFunc_QuickGameShow()
	{
		transform.parent = DalneroClass_ControlInMainMenu.instance.transform;
		dalneroFunc_NormalScale();
		DalneroClass_WholeData.Cur_PlayMethod = PlayMethod.Normal;
		
		DalneroClass_Terrace.showFeatureView();
	}
}
