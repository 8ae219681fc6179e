/*
 * Drives the main menu scene: it classifies the device once per process, runs one-time global data
 * setup, refreshes the per-day and sale values kept in DalneroClass_GameData_, and shows the
 * current bike. Startup runs in this order: Awake, then Start, then disableFakeloading after the
 * launch wait, which schedules init half a second later to pick the first screen. Every screen
 * change goes through setState, which clears the display flags on
 * DalneroClass_ControlInMainMenu.instance and records the previous state in
 * DalneroClass_WholeData. Update moves the main camera between two set positions while one of two
 * public flags is raised.
 */
using UnityEngine;
using UnityEngine.Serialization;

		public class DalneroClass_MainMenuManagerMenu : MonoBehaviour {
		[FormerlySerializedAsAttribute("hasGetDeviceData")]
		public static bool IShasGetDeviceData;
		[FormerlySerializedAsAttribute("garage")]
		public DalneroClass_Garage_ dalneroVib_garageCS;
		[FormerlySerializedAsAttribute("mainCamera")]
		public Camera dalneroVib_mainCamera;
		[FormerlySerializedAsAttribute("cameraNormalPos")]
		public Vector3 dalneroVib_camNormalPos;
		[FormerlySerializedAsAttribute("cameraRefitPos")]
		public Vector3 dalneroVib_camRefitPos;
		[FormerlySerializedAsAttribute("cameraTransSpeed")]
		public float dalneroVib_CamTransSpeed = 10f;
		[FormerlySerializedAsAttribute("motoToCenter")]
		public bool dalneroVib_MotoToCenter;
		[FormerlySerializedAsAttribute("motoToLeft")]
		public bool dalneroVib_MotoToLeft;
		[FormerlySerializedAsAttribute("thisRoot")]
		public UIRoot dalneroVib_thisUIRoot;
		/// <summary>
		/// Set in Awake and cleared in OnDestroy, so it is null whenever no menu is alive.
		/// </summary>
		public static DalneroClass_MainMenuManagerMenu instance;
		[FormerlySerializedAsAttribute("hasGlobalInit")]
		public static bool dalneroVib_hasGlobalInit;
		/// <summary>
		/// Multiplier on the camera lerp speed in Update; it rises by 0.05 on each moving frame and
		/// is clamped to 1.
		/// </summary>
		private float timeFactor;
		

		void  Awake (){
			instance = this;
			if (!DalneroClass_MainMenuManagerMenu.IShasGetDeviceData) {
				DalneroClass_MainMenuManagerMenu.IShasGetDeviceData = true;
				// SystemInfo reports both sizes in megabytes, so a device needs at least 500 MB of
				// RAM and 120 MB of video memory; Start reads the result to decide whether to load
				// the garage reflection.
				if (SystemInfo.systemMemorySize >= 500 && SystemInfo.graphicsMemorySize >= 120) {
					DalneroClass_WholeData.IsGoodDevice = true;
				} else {
					DalneroClass_WholeData.IsGoodDevice = false;
				}
			}
		}
		

		public void  disableFakeloading (){
			if (DalneroClass_GameData_.isNotificationOn) {
				// Notification setup is skipped entirely when notifications are switched off; both
				// calls take their text from DalneroClass_Terrace.Notice.
				DalneroClass_Terrace.setNotification(1, DalneroClass_GameData_.hasGetDailyBonus, 0L, "Real Bike Racing", DalneroClass_Terrace.Notice[0]);
				DalneroClass_Terrace.setNotification(2, false, 259200000L, "Real Bike Racing", DalneroClass_Terrace.Notice[1]);
			}
			DalneroClass_Terrace.disableFakeLoading();
			// Start checks this flag, so a later visit to the scene does not schedule this method
			// again.
			DalneroClass_Terrace.ISWaitFake_LoadingOver = true;
			DalneroClass_Terrace.showFullScreenSmall();
			// On the first entry, init is not scheduled from here; otherwise Invoke runs it by
			// name half a second later.
			if (!DalneroClass_BeginMenu.IsfirstTimeEnter) {
				Invoke("init", 0.5f);
			}
		}
		


		private int  generateDailyTrackID (){
			// Random.Range with int arguments excludes the upper bound, so the result runs from 0
			// to Max_TrackCount - 1.
			return Random.Range(0, DalneroClass_WholeData.Max_TrackCount);
		}
		

		private int  getCurrentDate (){
			int year = System.DateTime.Now.Year;
			int month = System.DateTime.Now.Month;
			int day = System.DateTime.Now.Day;
			// Month and day are padded to two digits, so every date has the same width and a later
			// day always gives a larger number.
			return int.Parse(year.ToString() + month.ToString("00") + day.ToString("00"));
		}
		
		
		public void  dalneroFunc_InitGlobal (){
			// The data init calls run only once per process, and dalneroFunc_GetLevels runs last,
			// after all four data classes have been initialised.
			if (!DalneroClass_MainMenuManagerMenu.dalneroVib_hasGlobalInit) {
				DalneroClass_MainMenuManagerMenu.dalneroVib_hasGlobalInit = true;
				DalneroClass_AchieveData_.init();
				DalneroClass_LevelsData.init();
				DalneroClass_MotoData.init();
				DalneroClass_GameData_.init();
				DalneroClass_LevelsData.dalneroFunc_GetLevels();
			}
		}
		

		public void  dalneroFunc_hideDailyBonus (){
			DalneroClass_ControlInMainMenu.instance.Hide_DailyBonus();
		}
		

		public void  dalneroFunc_HidePopWindow (){
			DalneroClass_ControlInMainMenu.instance.isDisplayPopWindow = false;
			DalneroClass_ControlInMainMenu.instance.HidePopWindow();
		}
		

		public void  dalneroFunc_hideSale (){
			DalneroClass_ControlInMainMenu.instance.HideSaleMenu();
		}
		

		public void  hideSetting (){
			DalneroClass_ControlInMainMenu.instance.HideSettingMenu();
		}
		

		public void  init (){
			playMenu();
			// Only a scene entered while still loading gets the home page and the popups; any
			// other state is restored without overwriting the recorded previous state.
			if (GameState.Loading == DalneroClass_WholeData.GameState_) {
				setState(GameState.HomePage);
				// Name creation is shown first, and the bonus or sale menu below may still open
				// after it.
				if (!DalneroClass_GameData_.hasCreateName) {
					dalneroFunc_showCreateName();
				}
				// The daily bonus takes priority over the sale offer, so at most one of the two
				// opens, and both wait until tutorial 0 has been passed.
				if (DalneroClass_DayTimerManager.Instance.IsShowBonus() && DalneroClass_DayTimerManager.Instance.GetDayBonus() != -1 && DalneroClass_GameData_.readHadPassTutorial(0)) {
					instance.dalneroFunc_showDailyBonusMenu();
				} else if (DalneroClass_GameData_.isOnSale && !DalneroClass_GameData_.hasBuySale && DalneroClass_GameData_.readHadPassTutorial(0)) {
					dalneroFunc_showSaleMenu();
				}
			} else {
				setState(DalneroClass_WholeData.GameState_, false);
			}
		}
		

		/// <summary>
		/// Returns true when the stored date equals today; otherwise it stores today as the new
		/// date, so only the first call on a new day returns false.
		/// </summary>
		private bool  isToday (){
			int currentDate = getCurrentDate();
			if (currentDate == DalneroClass_GameData_.readCurrentDate()) {
				return true;
			}
			DalneroClass_GameData_.currentDate = currentDate;
			DalneroClass_GameData_.setCurrentDate(currentDate);
			return false;
		}
		

		private void  loadGarageReflect (){
			GameObject gameObject = Object.Instantiate(Resources.Load("gameResources/Reflect")) as GameObject;
			if (gameObject != null) {
				gameObject.transform.parent = this.dalneroVib_garageCS.transform;
				// The copy is parented to the garage, lowered by 1.4 and turned upside down by the
				// -1 Y scale.
				gameObject.transform.localPosition = new Vector3(0.0f, -1.4f, 0.0f);
				gameObject.transform.localScale = new Vector3(1.0f, -1f, 1.0f);
			}
		}
		

		private void  OnDestroy (){
			instance = null;
		}
		

		private void  playMenu (){
			DalneroClass_AudioManager.instance.play(AudioType.Menu);
		}
		

		public void  setState (GameState state){
			this.setState(state, true);
		}
		

		public void  setState (GameState state,bool changePreviousState){
			// Every state change first clears the gold, money, popup and achievement flags, so any
			// overlay opened before is treated as closed.
			DalneroClass_ControlInMainMenu.instance.isDisplayGold = false;
			DalneroClass_ControlInMainMenu.instance.isDisplayMoney = false;
			DalneroClass_ControlInMainMenu.instance.isDisplayPopWindow = false;
			DalneroClass_ControlInMainMenu.instance.isShowAchieveObj = false;
			// A pending Loading state is first turned into HomePage, so this method never writes
			// Loading into BeforeState.
			if (GameState.Loading == DalneroClass_WholeData.GameState_) {
				DalneroClass_WholeData.GameState_ = GameState.HomePage;
			}
			if (changePreviousState) {
				DalneroClass_WholeData.BeforeState = DalneroClass_WholeData.GameState_;
			}
			DalneroClass_WholeData.GameState_ = state;
			// States other than these four are stored but open no menu here.
			switch (state) {
			case GameState.HomePage:
				DalneroClass_ControlInMainMenu.instance.ShowHomePageMenu();
				break;
			case GameState.CareerUI:
				DalneroClass_ControlInMainMenu.instance.showSecondary();
				break;
			case GameState.QuickStart:
				DalneroClass_ControlInMainMenu.instance.ShowSelectTrackMenu();
				break;
			case GameState.SelectMoto:
				DalneroClass_ControlInMainMenu.instance.ShowSelectMotoMenu();
				break;
			}
		}
		

		public void  dalneroFunc_showAchieve (){
			DalneroClass_ControlInMainMenu.instance.isShowAchieveObj = true;
			DalneroClass_ControlInMainMenu.instance.ShowAchieveMenu();
		}
		

		public void  dalneroFunc_showCreateName (){
			DalneroClass_ControlInMainMenu.instance.ShowCreateNameMenu();
		}
		

		public void  dalneroFunc_showDailyBonusMenu (){
			DalneroClass_ControlInMainMenu.instance.ShowDailyBonusMenu();
		}
		

		public void  dalneroFunc_showGoldMenu (){
			DalneroClass_ControlInMainMenu.instance.isDisplayGold = true;
			DalneroClass_ControlInMainMenu.instance.ShowGoldMenu();
		}
		

		public void  dalneroFunc_showMoneyMenu (){
			DalneroClass_ControlInMainMenu.instance.isDisplayMoney = true;
			DalneroClass_ControlInMainMenu.instance.ShowMoneyMenu();
		}
		

		public void  showPopWindow (){
			DalneroClass_ControlInMainMenu.instance.isDisplayPopWindow = true;
			DalneroClass_ControlInMainMenu.instance.ShowPopWindow_();
		}
		

		public void  dalneroFunc_showSaleMenu (){
			DalneroClass_ControlInMainMenu.instance.ShowSaleMenu();
		}
		

		public void  dalneroFunc_showSettingmenu (){
			DalneroClass_ControlInMainMenu.instance.ShowSettingMenu();
		}
		

		private void  Start (){
			DalneroClass_GameManager.debugMode = false;
			dalneroVib_mainCamera = Camera.main;
			// The reflection is loaded only on devices that passed the memory check in Awake.
			if (DalneroClass_WholeData.IsGoodDevice) {
				loadGarageReflect();
			}
			// Global data is set up before the date, sale and unlock checks below, which read
			// values from DalneroClass_GameData_.
			dalneroFunc_InitGlobal();
			DalneroClass_WholeData.init();
			DalneroClass_PlayerControlInMenu_.instance.init();
			// On the first start of a new day, the daily bonus and the rewarded-video count are
			// reset and written back.
			if (!isToday()) {
				DalneroClass_GameData_.hasGetDailyBonus = false;
				DalneroClass_GameData_.setHasGetDailyBonus(DalneroClass_GameData_.hasGetDailyBonus);
				DalneroClass_GameData_.rewardVideoCount = 0;
				DalneroClass_GameData_.setRewardVideoCount(DalneroClass_GameData_.rewardVideoCount);
			}
			// Only the first menu start in a session waits for the fake loading screen; later
			// entries skip disableFakeloading.
			if (!DalneroClass_Terrace.ISWaitFake_LoadingOver) {
				Invoke("disableFakeloading", DalneroClass_Terrace.lanuchWaitTime);
			}
			if (DalneroClass_GameData_.isFirstPlay) {
				// DateTime ticks are 100 ns, so dividing by 10,000,000 gives whole seconds; the
				// first play anchors the sale cycle at this moment.
				DalneroClass_GameData_.startSaleTime = System.DateTime.Now.Ticks / 10000000L;
				DalneroClass_GameData_.setStartSaleTime(DalneroClass_GameData_.startSaleTime);
				DalneroClass_GameData_.isFirstPlay = false;
				DalneroClass_GameData_.setIsFirstPlay(DalneroClass_GameData_.isFirstPlay);
			}
			if (!DalneroClass_GameData_.hasBuySale && !DalneroClass_GameData_.isOnSale) {
				// The sale is on while the current time lies strictly between the start and one
				// day (86400 s) after it.
				if (System.DateTime.Now.Ticks / 10000000L > DalneroClass_GameData_.startSaleTime && System.DateTime.Now.Ticks / 10000000L < DalneroClass_GameData_.startSaleTime + 86400L) {
					DalneroClass_GameData_.isOnSale = true;
					DalneroClass_GameData_.setIsOnSale(true);
				} else {
					// Moves the start forward in two-day steps (172800 s) to the first cycle start
					// not earlier than now; for example, start 1000 and now 200000 give 173800 and
					// then 346600.
					while (DalneroClass_GameData_.startSaleTime < System.DateTime.Now.Ticks / 10000000L) {
						DalneroClass_GameData_.startSaleTime += 172800L;
					}
					DalneroClass_GameData_.setStartSaleTime(DalneroClass_GameData_.startSaleTime);
					if (System.DateTime.Now.Ticks / 10000000L > DalneroClass_GameData_.startSaleTime && System.DateTime.Now.Ticks / 10000000L < DalneroClass_GameData_.startSaleTime + 86400L) {
						DalneroClass_GameData_.isOnSale = true;
						DalneroClass_GameData_.setIsOnSale(true);
					}
				}
			}
			int currentDate = getCurrentDate();
			// The first date is recorded once, on the very first start, and kept for the
			// second-day check below.
			if (!DalneroClass_GameData_.hasSetFirstDate) {
				currentDate = getCurrentDate();
				DalneroClass_GameData_.firstDate = currentDate;
				DalneroClass_GameData_.setFirst_Date(DalneroClass_GameData_.firstDate);
				DalneroClass_GameData_.hasSetFirstDate = true;
				DalneroClass_GameData_.setHas_Set_First_Date(DalneroClass_GameData_.hasSetFirstDate);
			}
			// This runs once, on the first start whose date differs from the first date; the flag
			// then stops it for good.
			if (!DalneroClass_GameData_.hasLogSecondDayData && currentDate != DalneroClass_GameData_.firstDate) {
				int num = 0;
				// Stops at the first locked level and steps back one, giving the last unlocked
				// index: with unlocks true, true, false the loop ends at 2 and 1 is logged. A
				// locked first level leaves 0, and all levels unlocked give the last index.
				for (; num < DalneroClass_LevelsData.dalneroVib_levelTotalNum; num++) {
					if (!DalneroClass_GameData_.isLevelUnlock[num]) {
						break;
					}
				}
				if (num > 0) {
					num--;
				}
				DalneroClass_Terrace.flurryEvent_onLogLevelSecondDay(num);
				num = 0;
				// The same search runs over bought bikes, and the index it finds also picks that
				// bike's level from motoLevel.
				for (; num < DalneroClass_WholeData.PlayerMotoNum; num++) {
					if (!DalneroClass_GameData_.isMotoBuy[num]) {
						break;
					}
				}
				if (num > 0) {
					num--;
				}
				DalneroClass_Terrace.flurryEvent_onLogMotoLevel(num, DalneroClass_GameData_.motoLevel[num]);
				DalneroClass_GameData_.hasLogSecondDayData = true;
				DalneroClass_GameData_.setHasLogSecondDayData(DalneroClass_GameData_.hasLogSecondDayData);
			}
			DalneroClass_MotoShowManager.instance.showMoto(DalneroClass_WholeData.CurPlayerMotoId);
			// Saves once, after all the flags above have been changed.
			DalneroClass_GameData_.saveData();
			DalneroClass_AchieveData_.getAchievementData();
			DalneroClass_Terrace.hideFeatureView();
		}
		

		private void  Update (){
			if (this.dalneroVib_MotoToCenter) {
				// The lerp fraction is deltaTime * speed * timeFactor, for example 0.016 * 10 *
				// 0.5 = 0.08 of the remaining distance per frame, so the camera slows as it nears
				// the target.
				this.dalneroVib_mainCamera.transform.position = Vector3.Lerp(this.dalneroVib_mainCamera.transform.position, this.dalneroVib_camRefitPos, Time.deltaTime * this.dalneroVib_CamTransSpeed * this.timeFactor);
				this.timeFactor += 0.05f;
				this.timeFactor = Mathf.Clamp01(this.timeFactor);
				// Movement stops once the camera is within 0.1 units of the target; the center
				// move is checked first, so it wins if both flags are set.
				if (Vector3.Distance(this.dalneroVib_mainCamera.transform.position, this.dalneroVib_camRefitPos) < 0.1f) {
					this.dalneroVib_MotoToCenter = false;
				}
			} else if (this.dalneroVib_MotoToLeft) {
				this.dalneroVib_mainCamera.transform.position = Vector3.Lerp(this.dalneroVib_mainCamera.transform.position, this.dalneroVib_camNormalPos, Time.deltaTime * this.dalneroVib_CamTransSpeed * this.timeFactor);
				this.timeFactor += 0.05f;
				this.timeFactor = Mathf.Clamp01(this.timeFactor);
				if (Vector3.Distance(this.dalneroVib_mainCamera.transform.position, this.dalneroVib_camNormalPos) < 0.1f) {
					this.dalneroVib_MotoToLeft = false;
				}
			}
		}
		
	}
