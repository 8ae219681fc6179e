using UnityEngine;

/// <summary>
/// Career level list. It is a scene object that ControlInMainMenu switches on rather than a
/// prefab, so hide only switches it off and instance follows OnEnable/OnDisable; each visit runs
/// show again. The first level entry is laid out in the scene and Awake copies it for the other
/// levels.
/// </summary>
public class DalneroClass_CareerMode_Menu : MonoBehaviour {

	public static DalneroClass_CareerMode_Menu instance;

	public GameObject BtnNext;

	public DalneroClass_LevelItems firstLevelItem;

	/// <summary>
	/// Offset from one level entry to the next.
	/// </summary>
	public Vector3 itemSpacing = new Vector3(220, 0, 0);

	/// <summary>
	/// Marks the picked level.
	/// </summary>
	public Transform highLight;

	/// <summary>
	/// Track pictures by track id, in the loading screen's order: agt, mountain, indiana, br01,
	/// italy, br02, holland, japan, malaysia.
	/// </summary>
	public Texture[] trackTextures;

	/// <summary>
	/// Cups for places 1, 2 and 3.
	/// </summary>
	public Texture[] cupTextures;

	public float unlockFillAmountChangeSpeed = 1.0f;

	private DalneroClass_LevelItems[] levelItems = new DalneroClass_LevelItems[DalneroClass_LevelsData.dalneroVib_levelTotalNum];

	private int selectedIndex;

	/// <summary>
	/// The entry playing the unlock effect, or null.
	/// </summary>
	private DalneroClass_LevelItems unlockItem;

	void Awake () {
		UIEventListener.Get(BtnNext).onClick = next;
		for (int i = 0; i < levelItems.Length; i++) {
			if (i == 0) {
				levelItems[i] = firstLevelItem;
			} else {
				levelItems[i] = (Instantiate(firstLevelItem.gameObject) as GameObject).GetComponent<DalneroClass_LevelItems>();
				levelItems[i].transform.parent = firstLevelItem.transform.parent;
				levelItems[i].transform.localPosition = firstLevelItem.transform.localPosition + itemSpacing * i;
			}
			levelItems[i].gameObject.name = "level" + (i + 1).ToString();
			UIEventListener.Get(levelItems[i].dalneroVib_TrackBtn.gameObject).onClick = selectLevel;
		}
	}

	void OnEnable () {
		instance = this;
	}

	void OnDisable () {
		instance = null;
	}

	void OnDestroy () {
		instance = null;
	}

	public void hide ()
	{
		gameObject.SetActive(false);
	}

	public void show ()
	{
		transform.parent = DalneroClass_ControlInMainMenu.instance.transform;
		transform.localScale = Vector3.one;

		// The furthest unlocked level is picked first; on a fresh save that is level 1.
		selectedIndex = DalneroClass_GameData_.getUnlockLevel();
		for (int i = 0; i < levelItems.Length; i++) {
			refreshItem(i);
		}
		highLight.position = levelItems[selectedIndex].transform.position;

		// A race just unlocked the level after CurLevel (levelID is 1-based, so it is also
		// the new level's index); the effect plays once.
		if (DalneroClass_WholeData.unlockNextLv_Success) {
			DalneroClass_WholeData.unlockNextLv_Success = false;
			unlockItem = levelItems[DalneroClass_WholeData.CurLevel.levelID];
			unlockItem.dalneroVib_lockIcon.SetActive(false);
			unlockItem.dalneroVib_UpUnlock.gameObject.SetActive(true);
			unlockItem.dalneroVib_DownUnlock.gameObject.SetActive(true);
			unlockItem.dalneroVib_GlareUnlock.gameObject.SetActive(true);
			unlockItem.dalneroVib_GlareUnlock.fillAmount = 0.0f;
		}

		DalneroClass_TurtorialController.instance.onHintFirstCity();
	}

	/// <summary>
	/// Draws one level entry: number, track picture, race kind, lock, and the best place with its
	/// cup. levelRank 7 means never placed.
	/// </summary>
	private void refreshItem (int i)
	{
		LevelStruct level = DalneroClass_LevelsData.dalneroVib_levels[i];
		DalneroClass_LevelItems item = levelItems[i];
		bool unlocked = DalneroClass_GameData_.isLevelUnlock[i];
		int rank = DalneroClass_GameData_.levelRank[i];

		item.PosName.text = level.levelID.ToString();
		item.dalneroVib_trackBg.mainTexture = trackTextures[level.trackID];
		item.dalneroVib_RaceLabel.text = getPlayMethod(level).ToString();

		item.dalneroVib_lockIcon.SetActive(!unlocked);
		item.dalneroVib_TrackBtn.isEnabled = unlocked;

		item.dalneroVib_RankObj.SetActive(rank <= DalneroClass_WholeData.RankLabeltxt.Length);
		if (rank <= DalneroClass_WholeData.RankLabeltxt.Length) {
			item.dalneroVib_RankNumLabel.text = DalneroClass_WholeData.RankLabeltxt[rank - 1];
			item.dalneroVib_cupTexture.gameObject.SetActive(rank <= 3);
			if (rank <= 3) {
				item.dalneroVib_cupTexture.mainTexture = cupTextures[rank - 1];
			}
		}

		item.dalneroVib_UpUnlock.gameObject.SetActive(false);
		item.dalneroVib_DownUnlock.gameObject.SetActive(false);
		item.dalneroVib_GlareUnlock.gameObject.SetActive(false);
	}

	/// <summary>
	/// Race type 1 is a normal race, 2 a knock-out, anything else a time trial (LevelsData).
	/// </summary>
	private PlayMethod getPlayMethod (LevelStruct level)
	{
		if (level.raceType == 1) {
			return PlayMethod.Normal;
		}
		if (level.raceType == 2) {
			return PlayMethod.KnockOut;
		}
		return PlayMethod.TimeTrail;
	}

	private void selectLevel (GameObject obj)
	{
		DalneroClass_AudioManager.instance.play(AudioType.Button_Press);
		for (int i = 0; i < levelItems.Length; i++) {
			if (obj == levelItems[i].dalneroVib_TrackBtn.gameObject) {
				selectedIndex = i;
				highLight.position = levelItems[i].transform.position;
				break;
			}
		}
	}

	/// <summary>
	/// Takes the picked level into the garage. The tutorial ends first, while this screen still
	/// exists, so its exit can hand the controls back.
	/// </summary>
	private void next (GameObject obj)
	{
		DalneroClass_AudioManager.instance.play(AudioType.Button_Press);
		DalneroClass_TurtorialController.instance.onButtonClick();

		LevelStruct level = DalneroClass_LevelsData.dalneroVib_levels[selectedIndex];
		DalneroClass_WholeData.CurLevel = level;
		DalneroClass_WholeData.CurTrack_Id = level.trackID;
		DalneroClass_GameData_.setCurrent_Track_ID(DalneroClass_WholeData.CurTrack_Id);
		DalneroClass_GameData_.saveData();
		DalneroClass_WholeData.Cur_PlayMethod = getPlayMethod(level);
		DalneroClass_WholeData.Cur_RaceType = RaceType.Normal;

		DalneroClass_MainMenuManagerMenu.instance.setState(GameState.SelectMoto);
	}

	/// <summary>
	/// Level buttons and NEXT off, while a tutorial runs.
	/// </summary>
	public void CareerDisableControl ()
	{
		BtnNext.GetComponent<UIButton>().isEnabled = false;
		for (int i = 0; i < levelItems.Length; i++) {
			levelItems[i].dalneroVib_TrackBtn.isEnabled = false;
		}
	}

	/// <summary>
	/// NEXT back on, and each level button as its lock allows.
	/// </summary>
	public void CareerEnableControl ()
	{
		BtnNext.GetComponent<UIButton>().isEnabled = true;
		for (int i = 0; i < levelItems.Length; i++) {
			levelItems[i].dalneroVib_TrackBtn.isEnabled = DalneroClass_GameData_.isLevelUnlock[i];
		}
	}

	void Update ()
	{
		// The glare fills at unlockFillAmountChangeSpeed per second, then the opened lock is
		// cleared away.
		if (unlockItem != null) {
			unlockItem.dalneroVib_GlareUnlock.fillAmount += Time.deltaTime * unlockFillAmountChangeSpeed;
			if (unlockItem.dalneroVib_GlareUnlock.fillAmount >= 1.0f) {
				unlockItem.dalneroVib_UpUnlock.gameObject.SetActive(false);
				unlockItem.dalneroVib_DownUnlock.gameObject.SetActive(false);
				unlockItem.dalneroVib_GlareUnlock.gameObject.SetActive(false);
				unlockItem = null;
			}
		}
	}
}
