/*
 * Builds the race-complete screen. show() parents it under the in-play menu and estimates finish
 * times for unfinished top-three bikes. It then awards cups, level unlocks, prize money and
 * achievement tiers, fills the podium and the saved per-level top-three table, and saves progress.
 * Nearly all state it reads and writes lives in static game data and the game manager. After
 * show() the buttons are disabled, a 0.5 s delay starts Update's one-second count-up of reward,
 * time and distance, and Complete_ChangeNumValue then writes the final values, records the level's
 * best time and either re-enables the buttons or opens the rate prompt.
 */
using UnityEngine;
using UnityEngine.Serialization;

public class DalneroClass_Complete_Menu : MonoBehaviour {
	
	/// <summary>
	/// Set in Awake and cleared in OnDestroy, so it is null whenever no screen exists.
	/// </summary>
	public static DalneroClass_Complete_Menu instance;
	
	[FormerlySerializedAs("btRetry")]
	public UIButton BtnRetry;
	[FormerlySerializedAs("btNextRace")]
	public UIButton BtnNextRace_;
	[FormerlySerializedAs("currentPlayerRank")]
	public UILabel CurrentPlayerRankings;
	[FormerlySerializedAs("cup")]
	public GameObject CupObj;
	[FormerlySerializedAs("goldCup")]
	public GameObject GoldCupSprite;
	[FormerlySerializedAs("silverCup")]
	public GameObject SilverCupSprite;
	[FormerlySerializedAs("bronzeCup")]
	public GameObject BronzeCupSprite;
	[FormerlySerializedAs("loseIcon")]
	public GameObject LoseLabel;
	
	/// <summary>
	/// Indexed by finishing rank minus one, so slot 0 is first place; ShowTheTop_3 fills only ranks
	/// 1 to 3.
	/// </summary>
	[FormerlySerializedAs("rankPlayerName")]
	public UILabel[] PlayerRankNames = new UILabel[3];
	
	[FormerlySerializedAs("rankPlayerScrore")]
	public UILabel[] RankPlayer_Scrores = new UILabel[3];
	
	[FormerlySerializedAs("moneyValue")]
	public UILabel MoneyValueLabel;
	[FormerlySerializedAs("goldValue")]
	public UILabel GoldValueLabel;
	[FormerlySerializedAs("distanceValue")]
	public UILabel DistanceValueLabel;
	[FormerlySerializedAs("timeValue")]
	public UILabel TimeValueLabel;
	
	[FormerlySerializedAs("rewardMoney")]
	public UILabel RewardMoneyLabel;
	[FormerlySerializedAs("rewardMoneyObj")]
	public GameObject Obj_RewardMoney;
	
	/// <summary>
	/// Indexed by rank minus one like the name labels; the player's own flag object is hidden.
	/// </summary>
	[FormerlySerializedAs("rankPlayerFlag")]
	public UITexture[] RankPlayers_Flag = new UITexture[3];
	
	/// <summary>
	/// Indexed by CurTrack_Id, which must stay within 0..4.
	/// </summary>
	string[] trackNameStr = new string[5]{"Dubai", "Mountain", "Indonesia", "Brazil", "Germany"};
	[FormerlySerializedAs("trackName")]
	public UILabel TrackName_Label;
	[FormerlySerializedAs("playMethod")]
	public UILabel PlayMethod_Label;
	
	/// <summary>
	/// Podium scores per rank, rank 1 at index 0; each race fills only one of the two arrays,
	/// chosen by play method.
	/// </summary>
	float[] top3Time = new float[3];
	float[] top3Dis	 = new float[3];
	
	/// <summary>
	/// Set by startChangeNumValue; while true, Update moves the temp values toward their targets
	/// each frame.
	/// </summary>
	bool isChangeNumValue;
	int tempMoney;
	float tempDis, tempTime;
	/// <summary>
	/// Prize computed in showPlayerScore; it stays 0 for quick races, so their count-up shows 0.
	/// </summary>
	int wantedRewardMoney;

	[FormerlySerializedAs("successParticleLocalPos")]
	public Vector3 SuccessFXLocalPos;
	[FormerlySerializedAs("successParticleLocalAngle")]
	public Vector3 SuccessFXLocalAngle;

	/// <summary>
	/// Divisor that turns a bike's remaining path length into extra seconds in ToCalculateScore.
	/// </summary>
	[FormerlySerializedAs("aiGetTerminalSpeed")]
	public float AIGetCalculateSpeed = 30f;
	/// <summary>
	/// Publishes the singleton and wires both buttons, so the button references must be assigned
	/// before this object wakes.
	/// </summary>
	void Awake(){
		
		instance = this;
		
		UIEventListener.Get(BtnRetry.gameObject).onClick = retry;
		UIEventListener.Get(BtnNextRace_.gameObject).onClick = nextRace;
	}
	
	/// <summary>
	/// Only in Normal play, each top-three bike that has not finished all laps gets remaining path
	/// length ÷ AIGetCalculateSpeed added to its elapsed time, giving it an estimated finish time.
	/// For example, 600 units left at speed 30 adds 20 seconds. This must run before ShowTheTop_3,
	/// which reads hasPassedTime.
	/// </summary>
	void ToCalculateScore()
	{
		if (DalneroClass_WholeData.Cur_PlayMethod == PlayMethod.Normal)
		{
			for (int i=0;i<DalneroClass_GameManager.motoNum;i++)
			{
				if (DalneroClass_GameManager.instance.getMotoRank(i) <= 3)
				{
					if (DalneroClass_GameManager.instance.motoCtrl[i].hasPassedLaps < DalneroClass_WholeData.LapNum)
					{
						float no_Distance_Have_Go = 0f;
						// Sums the straight segments from the current target waypoint to the last
						// one in the list; a bike already at the last waypoint adds nothing.
						for (int k=DalneroClass_GameManager.instance.motoCtrl[i].currentTargetCursor;k<(DalneroClass_GameManager.instance.motoCtrl[i].wayPointsCount-1);k++)
						{
							no_Distance_Have_Go += Vector3.Distance(DalneroClass_GameManager.instance.motoCtrl[i].mWayPoints[k],
								DalneroClass_GameManager.instance.motoCtrl[i].mWayPoints[k+1]);
						}
						DalneroClass_GameManager.instance.motoCtrl[i].hasPassedTime += no_Distance_Have_Go/AIGetCalculateSpeed;
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Handles rank-based results for career (Normal race type) races: rank label, cup display and
	/// cup counts, best rank, next-level unlock, prize money and the race-money achievement, then
	/// saves.
	/// </summary>
	void showPlayerScore()
	{
		// Hidden first; each losing path below turns it back on.
		LoseLabel.SetActiveRecursively(false);
		
		// Ranks are 1-based, so rank 1 reads RankLabeltxt[0].
		CurrentPlayerRankings.text = DalneroClass_WholeData.RankLabeltxt[DalneroClass_GameManager.instance.getMotoRank(DalneroClass_GameManager.instance.playerLoadID)-1];
		
		// Quick races skip this whole block, so they get no cups, unlocks, prize money or saved
		// rank.
		if (DalneroClass_WholeData.Cur_RaceType == RaceType.Normal)
		{
			if (DalneroClass_GameManager.instance.isFailed == false)
			{
				if (DalneroClass_GameManager.instance.getMotoRank(DalneroClass_GameManager.instance.playerLoadID) == 3)
				{
					LoadParticle_FX();
					BronzeCupSprite.SetActiveRecursively(true);
					// levelRank holds the best saved rank for the level, and a cup count rises
					// only when this rank beats it. For example, a saved 4 followed by a 3rd place
					// adds a bronze, but a second 3rd place adds none.
					if (DalneroClass_GameData_.levelRank[DalneroClass_WholeData.CurLevel.levelID-1] > 3)
					{
						DalneroClass_GameData_.bronzeCupNum++;
						DalneroClass_GameData_.setBronzeCupNum(DalneroClass_GameData_.bronzeCupNum);
					}
				}
				else if (DalneroClass_GameManager.instance.getMotoRank(DalneroClass_GameManager.instance.playerLoadID) == 2)
				{	
					LoadParticle_FX();
					SilverCupSprite.SetActiveRecursively(true);
					if (DalneroClass_GameData_.levelRank[DalneroClass_WholeData.CurLevel.levelID-1] > 2)
					{
						DalneroClass_GameData_.silverCupNum++;
						DalneroClass_GameData_.setSilverCupNum(DalneroClass_GameData_.silverCupNum);
					}
				}
				else if (DalneroClass_GameManager.instance.getMotoRank(DalneroClass_GameManager.instance.playerLoadID) == 1)
				{
					LoadParticle_FX();
					GoldCupSprite.SetActiveRecursively(true);
					if (DalneroClass_GameData_.levelRank[DalneroClass_WholeData.CurLevel.levelID-1] > 1)
					{
						DalneroClass_GameData_.goldCupNum++;
						DalneroClass_GameData_.setGold_Cup_Num(DalneroClass_GameData_.goldCupNum);
					}
				}
				else 
				{
					LoseLabel.SetActiveRecursively(true);
				}
			}
			else 
			{
				// A failed race shows a loss, except in KnockOut, where a top-three rank still
				// earns its cup, without the particle effect.
				LoseLabel.SetActiveRecursively(true);
				
				if (DalneroClass_WholeData.Cur_PlayMethod == PlayMethod.KnockOut
					&& DalneroClass_GameManager.instance.getMotoRank(DalneroClass_GameManager.instance.playerLoadID) <= 3)
				{
					LoseLabel.SetActiveRecursively(false);
					if (DalneroClass_GameManager.instance.getMotoRank(DalneroClass_GameManager.instance.playerLoadID) == 3)
					{
						BronzeCupSprite.SetActiveRecursively(true);
						if (DalneroClass_GameData_.levelRank[DalneroClass_WholeData.CurLevel.levelID-1] > 3)
						{
							DalneroClass_GameData_.bronzeCupNum++;
							DalneroClass_GameData_.setBronzeCupNum(DalneroClass_GameData_.bronzeCupNum);
						}
					}
					else if (DalneroClass_GameManager.instance.getMotoRank(DalneroClass_GameManager.instance.playerLoadID) == 2)
					{
						SilverCupSprite.SetActiveRecursively(true);
						if (DalneroClass_GameData_.levelRank[DalneroClass_WholeData.CurLevel.levelID-1] > 2)
						{
							DalneroClass_GameData_.silverCupNum++;
							DalneroClass_GameData_.setSilverCupNum(DalneroClass_GameData_.silverCupNum);
						}
					}
					else if (DalneroClass_GameManager.instance.getMotoRank(DalneroClass_GameManager.instance.playerLoadID) == 1)
					{
						GoldCupSprite.SetActiveRecursively(true);
						if (DalneroClass_GameData_.levelRank[DalneroClass_WholeData.CurLevel.levelID-1] > 1)
						{
							DalneroClass_GameData_.goldCupNum++;
							DalneroClass_GameData_.setGold_Cup_Num(DalneroClass_GameData_.goldCupNum);
						}
					}
				}
				
			}
			
			// Keeps the lowest (best) rank ever reached; it runs after the cup checks, which must
			// compare against the old value.
			if (DalneroClass_GameData_.levelRank[DalneroClass_WholeData.CurLevel.levelID-1] > DalneroClass_GameManager.instance.getMotoRank(DalneroClass_GameManager.instance.playerLoadID))
			{
				DalneroClass_GameData_.levelRank[DalneroClass_WholeData.CurLevel.levelID-1] = DalneroClass_GameManager.instance.getMotoRank(DalneroClass_GameManager.instance.playerLoadID);
				DalneroClass_GameData_.setLevelRank(DalneroClass_WholeData.CurLevel.levelID, DalneroClass_GameData_.levelRank[DalneroClass_WholeData.CurLevel.levelID-1]);
			}
			
			if(!DalneroClass_GameManager.instance.isFailed)
			{
				// isLevelUnlock is indexed from zero, so index levelID is the next level. The
				// saved setter takes the 1-based number levelID + 1. The level-count cap stops the
				// unlock after the last level. unlockNextLv_Success is raised only on the first
				// unlock.
				if (DalneroClass_GameData_.levelRank[DalneroClass_WholeData.CurLevel.levelID-1] <= 3 && DalneroClass_WholeData.CurLevel.levelID < DalneroClass_LevelsData.dalneroVib_levelTotalNum)
				{
					if (!DalneroClass_GameData_.isLevelUnlock[DalneroClass_WholeData.CurLevel.levelID])
					{
						DalneroClass_WholeData.unlockNextLv_Success = true;
					}
					DalneroClass_GameData_.isLevelUnlock[DalneroClass_WholeData.CurLevel.levelID] = true;
					DalneroClass_GameData_.setIs_Level_Unlock(DalneroClass_WholeData.CurLevel.levelID + 1, true);
				}
			}
			else if (DalneroClass_WholeData.Cur_PlayMethod == PlayMethod.KnockOut)
			{
				// In a failed race only KnockOut can unlock the next level, under the same
				// top-three rule.
				if (DalneroClass_GameData_.levelRank[DalneroClass_WholeData.CurLevel.levelID-1] <= 3
					&& DalneroClass_WholeData.CurLevel.levelID < DalneroClass_LevelsData.dalneroVib_levelTotalNum)
				{
					if (!DalneroClass_GameData_.isLevelUnlock[DalneroClass_WholeData.CurLevel.levelID])
					{
						DalneroClass_WholeData.unlockNextLv_Success = true;
					}
					DalneroClass_GameData_.isLevelUnlock[DalneroClass_WholeData.CurLevel.levelID] = true;
					DalneroClass_GameData_.setIs_Level_Unlock(DalneroClass_WholeData.CurLevel.levelID + 1, true);
				}
			}
			
			// Prize is twice the level reward scaled by the rank ratio, truncated before
			// doubling. For example, a reward of 500 with a ratio of 0.6 gives (int)300 * 2 = 600.
			// It is credited to the saved money at once, while the label only counts up later in
			// Update.
			wantedRewardMoney = 2 * (int)(DalneroClass_WholeData.CurLevel.rewardMoney * DalneroClass_WholeData.rewardWithRankRatio[DalneroClass_GameManager.instance.getMotoRank(DalneroClass_GameManager.instance.playerLoadID)-1]);
			
			// Reset so the count-up in Update starts from zero.
			RewardMoneyLabel.text = "0";
			
			DalneroClass_GameData_.currentMoney += wantedRewardMoney;
			DalneroClass_GameData_.setMoney(DalneroClass_GameData_.currentMoney);
			
			DalneroClass_GameData_.raceGetMoney += wantedRewardMoney;
			DalneroClass_GameData_.setRaceGetMoney(DalneroClass_GameData_.raceGetMoney);

			// Lifetime race money maps to achievement tier 0..4 at 10k, 50k, 100k, 500k and 1M;
			// below 10k the stored tier is left unchanged but is still saved.
			if (DalneroClass_GameData_.raceGetMoney >= 1000000) {
				DalneroClass_GameData_.canGetAchievementIndex[4] = 4;
			}
			else if (DalneroClass_GameData_.raceGetMoney >= 500000) {
				DalneroClass_GameData_.canGetAchievementIndex[4] = 3;
			}
			else if (DalneroClass_GameData_.raceGetMoney >= 100000) {
				DalneroClass_GameData_.canGetAchievementIndex[4] = 2;
			}
			else if (DalneroClass_GameData_.raceGetMoney >= 50000) {
				DalneroClass_GameData_.canGetAchievementIndex[4] = 1;
			}
			else if (DalneroClass_GameData_.raceGetMoney >= 10000) {
				DalneroClass_GameData_.canGetAchievementIndex[4] = 0;				
			}
			DalneroClass_GameData_.setCanGetAchievementIndex(4, DalneroClass_GameData_.canGetAchievementIndex[4]);
		}
		// Placeholders until the count-up starts.
		DistanceValueLabel.text = "0" + "m";
		
		TimeValueLabel.text = "00:00:00";
		
		// Quick races earn no prize, so the prize row is hidden.
		if (DalneroClass_WholeData.Cur_RaceType == RaceType.Quick)
		{
			Obj_RewardMoney.SetActiveRecursively(false);
		}
		
		DalneroClass_GameData_.saveData();
	}
	
	/// <summary>
	/// Runs after showPlayerScore in show(), so the money shown already includes this race's prize.
	/// </summary>
	void TheTitleShow()
	{
		MoneyValueLabel.text = DalneroClass_GameData_.currentMoney.ToString();
		GoldValueLabel.text = DalneroClass_GameData_.currentGold.ToString();
	}
	
	void OnDestroy() 
	{
		instance = null;
	}
	
	void ShowTheTop_3()
	{
		for (int i=0;i<DalneroClass_GameManager.motoNum;i++)
		{
			if (DalneroClass_GameManager.instance.getMotoRank(i) <= 3)
			{
				
				PlayerRankNames[DalneroClass_GameManager.instance.getMotoRank(i)-1].text = DalneroClass_GameSceneLoader.AiMotoInfo[i].name;
				// Loads the flag texture from Resources by country name; countryID must be a valid
				// index into countryFlagName.
				RankPlayers_Flag[DalneroClass_GameManager.instance.getMotoRank(i)-1].mainTexture = Resources.Load("UITexture/" + DalneroClass_BikerData.countryFlagName[DalneroClass_GameSceneLoader.AiMotoInfo[i].countryID]) as Texture;
				
				// The player's row hides its flag and shows a green name; other rows are white.
				if (i == DalneroClass_GameManager.instance.playerLoadID)
				{
					RankPlayers_Flag[DalneroClass_GameManager.instance.getMotoRank(i) - 1].gameObject
						.SetActiveRecursively(false);
					PlayerRankNames[DalneroClass_GameManager.instance.getMotoRank(i)-1].color = new Color(0,1,0,1);
				}
				else 
				{
					PlayerRankNames[DalneroClass_GameManager.instance.getMotoRank(i)-1].color = new Color(1,1,1,1);
				}
				
				// Distance modes record distance; every other mode records elapsed time.
				if (DalneroClass_WholeData.Cur_PlayMethod == PlayMethod.TimeTrail
					|| DalneroClass_WholeData.Cur_PlayMethod == PlayMethod.KnockOut)
				{
					top3Dis[DalneroClass_GameManager.instance.getMotoRank(i)-1] = 
						DalneroClass_GameManager.instance.motoCtrl[i].distance;
				}
				else 
				{
					top3Time[DalneroClass_GameManager.instance.getMotoRank(i)-1] = 
						DalneroClass_GameManager.instance.motoCtrl[i].hasPassedTime;
				}
			}
		}
		// Forces ordered podium scores in both arrays, whatever the mode. A higher rank with less
		// distance is raised to the lower rank's distance plus 66, and a lower rank with less time
		// is raised to the higher rank's time plus 6. For example, distances 100, 150, 80 become
		// 216, 150, 80, and times 50, 40, 60 become 50, 56, 60. Unfilled slots stay at zero and
		// still take part.
		for (int i=0;i<3;i++)
		{
			for (int j=i+1;j<3;j++)
			{
				if (top3Dis[i] < top3Dis[j])
				{
					top3Dis[i] = top3Dis[j] + 66;
				}
				if (top3Time[i] > top3Time[j])
				{
					top3Time[j] = top3Time[i] + 6;
				}
			}
		}
		for (int i=0;i<3;i++)
		{
			if (DalneroClass_WholeData.Cur_PlayMethod == PlayMethod.TimeTrail
				|| DalneroClass_WholeData.Cur_PlayMethod == PlayMethod.KnockOut)
			{
				// Distances are shown rounded to whole units.
				RankPlayer_Scrores[i].text = top3Dis[i].ToString("0");
				if (DalneroClass_WholeData.Cur_RaceType == RaceType.Normal)
				{
					for (int j=0;j<3;j++)
					{
						// Saved entries are comma-separated as kind, name and score, with kind d
						// for distance. The score field must be N/A or a float, since float.Parse
						// throws on anything else.
						string[] tp = DalneroClass_GameData_.levelTop3ScoreAndName[DalneroClass_WholeData.CurLevel.levelID-1, j].Split(',');
						// An empty slot ends the scan, and the entry is written to slot i, this
						// podium rank, rather than to slot j.
						if (tp[2].CompareTo("N/A") == 0)
						{
							DalneroClass_GameData_.levelTop3ScoreAndName[DalneroClass_WholeData.CurLevel.levelID-1, i] = "d," + PlayerRankNames[i].text + "," + top3Dis[i].ToString("0");
							DalneroClass_GameData_.setLevelTopNameAndScore(DalneroClass_WholeData.CurLevel.levelID, i+1, DalneroClass_GameData_.levelTop3ScoreAndName[DalneroClass_WholeData.CurLevel.levelID-1, i]);
							break;
						}
						// A larger distance wins: slots from j downward shift one place lower, the
						// third entry is dropped, and this entry takes slot j. For example, saved
						// 500, 300, 200 with a new 400 gives 500, 400, 300; each change is saved
						// by its 1-based slot number.
						float compareNum = float.Parse(tp[2]);
						if (top3Dis[i] > compareNum)
						{
							for (int k=2;k>j;k--)
							{
								DalneroClass_GameData_.levelTop3ScoreAndName[DalneroClass_WholeData.CurLevel.levelID-1, k] = DalneroClass_GameData_.levelTop3ScoreAndName[DalneroClass_WholeData.CurLevel.levelID-1, k-1];
								DalneroClass_GameData_.setLevelTopNameAndScore(DalneroClass_WholeData.CurLevel.levelID, k+1, DalneroClass_GameData_.levelTop3ScoreAndName[DalneroClass_WholeData.CurLevel.levelID-1, k]);
							}
							DalneroClass_GameData_.levelTop3ScoreAndName[DalneroClass_WholeData.CurLevel.levelID-1, j] = "d," + PlayerRankNames[i].text + "," + top3Dis[i].ToString("0");
							DalneroClass_GameData_.setLevelTopNameAndScore(DalneroClass_WholeData.CurLevel.levelID, j+1, DalneroClass_GameData_.levelTop3ScoreAndName[DalneroClass_WholeData.CurLevel.levelID-1, j]);
							break;
						}
					}
				}
			}
			else 
			{
				float TimeValue = top3Time[i];
				
				// Splits the seconds into hours, then the remaining whole seconds into minutes
				// and seconds. For example, 3725.4 gives 1, 125, 2 and 5, shown as
				// "01:02:05".
				int hour = (int)(TimeValue / 3600);
				int secInHour = (int)(TimeValue) - hour*3600;
				int minute = secInHour/60;
				int second = secInHour%60;
				string[] time = new string[5]{hour.ToString("00"), ":", minute.ToString("00"), ":", second.ToString("00")};
				RankPlayer_Scrores[i].text = "" + time[0] + time[1] + time[2] + time[3] + time[4];
				if (DalneroClass_WholeData.Cur_RaceType == RaceType.Normal)
				{
					for (int j=0;j<3;j++)
					{
						// Same table update for time modes, with kind t. Here a smaller time wins,
						// and times are stored rounded to whole seconds.
						string[] tp = DalneroClass_GameData_.levelTop3ScoreAndName[DalneroClass_WholeData.CurLevel.levelID-1, j].Split(',');
						if (tp[2].CompareTo("N/A") == 0)
						{
							DalneroClass_GameData_.levelTop3ScoreAndName[DalneroClass_WholeData.CurLevel.levelID-1, i] = "t," + PlayerRankNames[i].text + "," + top3Time[i].ToString("0");
							DalneroClass_GameData_.setLevelTopNameAndScore(DalneroClass_WholeData.CurLevel.levelID, i+1, DalneroClass_GameData_.levelTop3ScoreAndName[DalneroClass_WholeData.CurLevel.levelID-1, i]);
							break;
						}
						float compareNum = float.Parse(tp[2]);

						if (top3Time[i] < compareNum)
						{
							for (int k=2;k>j;k--)
							{
								DalneroClass_GameData_.levelTop3ScoreAndName[DalneroClass_WholeData.CurLevel.levelID-1, k] = DalneroClass_GameData_.levelTop3ScoreAndName[DalneroClass_WholeData.CurLevel.levelID-1, k-1];
								DalneroClass_GameData_.setLevelTopNameAndScore(DalneroClass_WholeData.CurLevel.levelID, k+1, DalneroClass_GameData_.levelTop3ScoreAndName[DalneroClass_WholeData.CurLevel.levelID-1, k]);
							}
							DalneroClass_GameData_.levelTop3ScoreAndName[DalneroClass_WholeData.CurLevel.levelID-1, j] = "t," + PlayerRankNames[i].text + "," + top3Time[i].ToString("0");
							DalneroClass_GameData_.setLevelTopNameAndScore(DalneroClass_WholeData.CurLevel.levelID, j+1, DalneroClass_GameData_.levelTop3ScoreAndName[DalneroClass_WholeData.CurLevel.levelID-1, j]);
							break;
						}
					}
				}
			}
			
		}
	} 
	
	/// <summary>
	/// The enum name of PlayMethod is shown as is.
	/// </summary>
	void showTrackAndMehtod()
	{
		TrackName_Label.text = trackNameStr[DalneroClass_WholeData.CurTrack_Id];
		PlayMethod_Label.text = DalneroClass_WholeData.Cur_PlayMethod.ToString();
	}
	
	/// <summary>
	/// Order matters here. Estimated times must exist before scores and the podium are built, and
	/// endCount is raised before Complete_ChangeNumValue compares it with EndCountShowAds.
	/// </summary>
	public void show()
	{
		Debug.LogError("zzz15");
		new AndroidJavaClass("com.was.m.RewardManager").CallStatic("sa10");
		
		// After reparenting, normaliseScale resets the local scale of this object and all its
		// descendants to one.
		transform.parent = DalneroClass_ControlInPlaygameMenu.instance.transform;
		normaliseScale();
		
		ToCalculateScore();
		showPlayerScore();		
		ShowTheTop_3();
		TheTitleShow();
		showTrackAndMehtod();
		TheCountGameLength();
		Completecount_RaceNum();
		
		DalneroClass_Terrace.showFeatureView();
		
		DalneroClass_GameManager.endCount++;
		
		disableControl();		
		// Buttons stay off through the 0.5 s delay and the one-second count-up.
		Invoke("startChangeNumValue", 0.50f);

		CytarenSdk.Instance.ShowInterstitial();
	}
	
	/// <summary>
	/// Spawns only on devices flagged as good, as a child at the configured local position and
	/// angle with zero scale.
	/// </summary>
	void LoadParticle_FX()
	{
		if (DalneroClass_WholeData.IsGoodDevice)
		{
			GameObject obj2 = Instantiate(Resources.Load("gameResources/Particle_win")) as GameObject;
			obj2.transform.parent = transform;
			obj2.transform.localPosition = SuccessFXLocalPos;
			obj2.transform.localEulerAngles = SuccessFXLocalAngle;
			obj2.transform.localScale = Vector3.zero;
		}	
	}
	
	/// <summary>
	/// Plays the button sound, then returns to bike selection without saving here.
	/// </summary>
	void retry(GameObject obj){
		DalneroClass_AudioManager.instance.play(AudioType.Button_Press);
		DalneroClass_GameManager.instance.setState(GameState.SelectMoto);
	}
	/// <summary>
	/// Saves all data first, then goes to quick start or the career menu depending on race type.
	/// </summary>
	void nextRace(GameObject obj){
		
		DalneroClass_AudioManager.instance.play(AudioType.Button_Press);
		
		DalneroClass_GameData_.saveAllData();
		if (DalneroClass_WholeData.Cur_RaceType == RaceType.Quick)
		{
			DalneroClass_GameManager.instance.setState(GameState.QuickStart);
		}
		else {
			DalneroClass_GameManager.instance.setState(GameState.CareerUI);
		}
	}
	
	/// <summary>
	/// Hides the feature view before destroying the object; OnDestroy then clears instance.
	/// </summary>
	public void hide(){
		DalneroClass_Terrace.hideFeatureView();
		Destroy( this.gameObject );
	}
	
	/// <summary>
	/// GetComponentsInChildren includes this object's own transform, so the root is reset too.
	/// </summary>
	void normaliseScale(){
		Transform[] transforms = GetComponentsInChildren<Transform>();
		for(int i = 0 ; i < transforms.Length ; i++){
			transforms[i].localScale = Vector3.one;
		}
	}
	
	/// <summary>
	/// Each value climbs by its full target per second of frame time and is clamped there, so the
	/// count takes about one second. Money is truncated per frame: a 600 prize on a 0.016 s frame
	/// gains 9, not 9.6, so it can fall short, and Complete_ChangeNumValue writes the exact value.
	/// The flag is not cleared afterward, so the clamped values keep being redrawn.
	/// </summary>
	void Update()
	{
		if (isChangeNumValue == true)
		{
			tempMoney += (int)(Time.deltaTime * wantedRewardMoney);
			if (tempMoney > wantedRewardMoney)
			{
				tempMoney = wantedRewardMoney;
			}				
			RewardMoneyLabel.text = tempMoney.ToString();
			
			tempTime += Time.deltaTime * DalneroClass_GameManager.instance.motoCtrl[DalneroClass_GameManager.instance.playerLoadID].hasPassedTime;
			if (tempTime > DalneroClass_GameManager.instance.motoCtrl[DalneroClass_GameManager.instance.playerLoadID].hasPassedTime)
			{
				tempTime = DalneroClass_GameManager.instance.motoCtrl[DalneroClass_GameManager.instance.playerLoadID].hasPassedTime;
			}
			// Same hours, minutes and seconds split as in ShowTheTop_3.
			int hour = (int)(tempTime / 3600);
			int secInHour = ((int)tempTime) - hour*3600;
			int minute = secInHour/60;
			int second = secInHour%60;
			string[] time = new string[5]{hour.ToString("00"), ":", minute.ToString("00"), ":", second.ToString("00")};
			TimeValueLabel.text = "" + time[0] + time[1] + time[2] + time[3] + time[4];
			
			tempDis += Time.deltaTime * DalneroClass_GameManager.instance.motoCtrl[DalneroClass_GameManager.instance.playerLoadID].distance;
			if (tempDis > DalneroClass_GameManager.instance.motoCtrl[DalneroClass_GameManager.instance.playerLoadID].distance)
			{
				tempDis = DalneroClass_GameManager.instance.motoCtrl[DalneroClass_GameManager.instance.playerLoadID].distance;
			}
			DistanceValueLabel.text = tempDis.ToString("0") + "m";
		}
	}
	
	/// <summary>
	/// Invoked 0.5 s after show(); Complete_ChangeNumValue follows one second later.
	/// </summary>
	void startChangeNumValue()
	{
		isChangeNumValue = true;
		Invoke("Complete_ChangeNumValue", 1.0f);
	}
	
	/// <summary>
	/// Writes the exact final reward, distance and time in case the per-frame count fell short,
	/// then records the level's best time.
	/// </summary>
	void Complete_ChangeNumValue()
	{
		RewardMoneyLabel.text = wantedRewardMoney.ToString();
		
		DistanceValueLabel.text = DalneroClass_GameManager.instance.motoCtrl[DalneroClass_GameManager.instance.playerLoadID].distance.ToString("0") + "m";
		
		float TimeValue = DalneroClass_GameManager.instance.motoCtrl[DalneroClass_GameManager.instance.playerLoadID].hasPassedTime;
		
		// Stores the player's bike index in PlayerPrefs under loadID.
		PlayerPrefs.SetInt("loadID", DalneroClass_GameManager.instance.playerLoadID);
		
		int hour = (int)(TimeValue / 3600);
		int secInHour = (int)(TimeValue) - hour*3600;
		int minute = secInHour/60;
		int second = secInHour%60;
		string[] time = new string[5]{hour.ToString("00"), ":", minute.ToString("00"), ":", second.ToString("00")};
		TimeValueLabel.text = "" + time[0] + time[1] + time[2] + time[3] + time[4];
		
		// baseTime plus the level ID holds the lowest time for that level, and -1 is the unset
		// default, so the first finish always stores its time, failed or not.
		float checkBaseTimeValue = PlayerPrefs.GetFloat("baseTime" + DalneroClass_WholeData.CurLevel.levelID, -1f);
		
		if (checkBaseTimeValue == -1f || (checkBaseTimeValue > TimeValue))
		{
			PlayerPrefs.SetFloat("baseTime" + DalneroClass_WholeData.CurLevel.levelID, TimeValue);
		}
		
		// Buttons stay disabled during the count-up. Once the game is rated they are re-enabled
		// here; before that, from the EndCountShowAds-th race on, the rate prompt's answer does it.
		if (DalneroClass_GameData_.hasRate == true || DalneroClass_GameManager.endCount < DalneroClass_GameManager.EndCountShowAds)
		{
			enableControl();
		}
		else DalneroClass_GameManager.instance.showCreatedRate();
	}
	
	/// <summary>
	/// Public so other code can turn the buttons back on or off through their isEnabled flag.
	/// </summary>
	public void disableControl(){		
		BtnRetry.isEnabled = false;
		BtnNextRace_.isEnabled = false;
	}
	
	public void enableControl(){
		BtnRetry.isEnabled = true;
		BtnNextRace_.isEnabled = true;
	}
	
	/// <summary>
	/// Sets tiers 0..4 at 3, 10, 20, 50 and 100 completed races; below 3 the stored tier is left
	/// unchanged but is still saved.
	/// </summary>
	void Completecount_RaceNum()
	{
		DalneroClass_GameData_.completeRaceNum++;
		DalneroClass_GameData_.setCompleteRaceNum(DalneroClass_GameData_.completeRaceNum);
		if (DalneroClass_GameData_.completeRaceNum >= 100)
		{
			DalneroClass_GameData_.canGetAchievementIndex[3] = 4;
		}
		else if (DalneroClass_GameData_.completeRaceNum >= 50)
		{
			DalneroClass_GameData_.canGetAchievementIndex[3] = 3;
		}
		else if (DalneroClass_GameData_.completeRaceNum >= 20)
		{
			DalneroClass_GameData_.canGetAchievementIndex[3] = 2;
		}
		else if (DalneroClass_GameData_.completeRaceNum >= 10)
		{
			DalneroClass_GameData_.canGetAchievementIndex[3] = 1;
		}
		else if (DalneroClass_GameData_.completeRaceNum >= 3)
		{
			DalneroClass_GameData_.canGetAchievementIndex[3] = 0;
		}
		DalneroClass_GameData_.setCanGetAchievementIndex(3, DalneroClass_GameData_.canGetAchievementIndex[3]);
		DalneroClass_GameData_.saveData();
	}
	
	/// <summary>
	/// Adds whole minutes since GameManager.startTime to the lifetime total, so 150 s adds 2 and 59
	/// s adds none. Tiers 0..3 unlock at 10, 30, 60 and 100 minutes.
	/// </summary>
	void TheCountGameLength()
	{
		float realAppPassTime = Time.realtimeSinceStartup - DalneroClass_GameManager.startTime;
		int minAppPassTime = (int)(realAppPassTime)/60;
		
		DalneroClass_GameData_.gameLength += minAppPassTime;
		DalneroClass_GameData_.setGame_Length(DalneroClass_GameData_.gameLength);
		
		if (DalneroClass_GameData_.gameLength >= 100)
		{
			DalneroClass_GameData_.canGetAchievementIndex[2] = 3;
		}
		else if (DalneroClass_GameData_.gameLength >= 60)
		{
			DalneroClass_GameData_.canGetAchievementIndex[2] = 2;
		}
		else if (DalneroClass_GameData_.gameLength >= 30)
		{
			DalneroClass_GameData_.canGetAchievementIndex[2] = 1;
		}
		else if (DalneroClass_GameData_.gameLength >= 10)
		{
			DalneroClass_GameData_.canGetAchievementIndex[2] = 0;
		}
		DalneroClass_GameData_.setCanGetAchievementIndex(2, DalneroClass_GameData_.canGetAchievementIndex[2]);
		
		
		
		DalneroClass_GameData_.saveData();
	}
}
