/*
 * Runs the bike garage screen on top of NGUI widgets: Awake hooks up the button clicks and loads
 * each bike's speed, acceleration and brake levels from PlayerPrefs, and show() re-parents the
 * menu under the main menu and draws the selected bike. The selected bike and paint live in the
 * static DalneroClass_WholeData.CurPlayerMotoId and CurCorlourIndex, which
 * DalneroClass_MotoShowManager also reads to display the model. Each purchase handler changes a
 * DalneroClass_GameData_ field, writes it through the matching setter and calls saveData, then
 * calls refresh methods that recompute costs, bar values and button visibility. refreshUI,
 * refreshSpeed, refreshAcc and refreshBreak cache costs in fields, so they must run for the
 * current bike before its buy or upgrade handlers. Buying a bike hands off to Update, which
 * animates a glare and the lock pieces before completeBuy restores input.
 */
using System;
using UnityEngine;
using UnityEngine.Serialization;
using Object = UnityEngine.Object;

 /// <summary>
 /// This is the garage menu. It browses bikes 0 to 6, unlocks them with money, sells paint with
 /// gold, and upgrades speed, acceleration and braking, either per stat with money or all at once
 /// with gold. Progress is persisted through DalneroClass_GameData_ and PlayerPrefs.
 /// </summary>
 public class DalneroClass_SelectMotoMenu : MonoBehaviour
{
    /// <summary>
    /// Starts the reward flow through FreeGoldEvent; show() makes it active at the end of each
    /// call.
    /// </summary>
    [SerializeField] public UIButton btfreegold;
    [SerializeField] public UIButton btStart;
    [SerializeField] public UIButton btUpgrade;
    [SerializeField] public UIButton btNext;
    [SerializeField] public UIButton btPrevious;
    [SerializeField] public UIButton btBuy;
    /// <summary>
    /// refreshUI shows it only for an owned bike below MotoMax_Lv whose isMotoUpgrade flag is set,
    /// alongside the upgradeTime label.
    /// </summary>
    [SerializeField] public UIButton btFinish;

    [SerializeField] public UILabel motoBuyValue;
    [SerializeField] public UILabel motoName;

    /// <summary>
    /// Hint that completeBuy shows for one second after bike 1 is bought; refreshUI and the three
    /// per-stat refresh methods hide it again.
    /// </summary>
    [SerializeField] public GameObject hintUnlockQuick;
    /// <summary>
    /// Current stat bars, filled by refreshMotoAttribute with ratios that grow as the stat
    /// improves.
    /// </summary>
    [SerializeField] public UISlider progressBarSpeed;
    [SerializeField] public UISlider progressBarSpeedTime;
    [SerializeField] public UISlider progressBarBrakeDis;

    [SerializeField] public Transform highLight;
    /// <summary>
    /// True while the selection highlight glides between shadows; changeMoto sets it only when the
    /// bike index actually moves, and Update clears it once t reaches 1.
    /// </summary>
    private bool isChangingMoto = false;

    [SerializeField] public UILabel speedValue;
    [SerializeField] public UILabel speedTimeValue;
    [SerializeField] public UILabel brakeDisValue;

    /// <summary>
    /// Preview bars for the level five above the bike's motoLevel, capped at MotoMax_Lv; they are
    /// active only while the current bike is owned.
    /// </summary>
    [SerializeField] public UISlider progressBarSpeedLevelUp;
    [SerializeField] public UISlider progressBarSpeedTimeLevelUp;
    [SerializeField] public UISlider progressBarBrakeDisLevelUp;

    /// <summary>
    /// Anchor transforms indexed by bike id; the highlight is placed on or moved toward
    /// shadow[CurPlayerMotoId], so entries 0 to 6 must be assigned.
    /// </summary>
    [SerializeField] public Transform[] shadow = new Transform[10];

    [SerializeField] public GameObject[] showLevelItem = new GameObject[5];

    [SerializeField] public GameObject showLevels;

    /// <summary>
    /// Gold price of the whole-bike upgrade, written by refreshUI as motoUpgradeCost divided by
    /// 100.
    /// </summary>
    [SerializeField] public UILabel motoUpgradeCostTXT;
    [SerializeField] public UILabel finishCostTXT;
    /// <summary>
    /// Money price of the locked bike on screen, copied from motoValue by refreshUI and checked and
    /// deducted by buyMoto.
    /// </summary>
    private int motoBuyCost;
    /// <summary>
    /// Raw price of a full upgrade from DalneroClass_MotoData.GetUpGrade_Price at MotoMax_Lv; both
    /// the label and upgrade use it divided by 100 as gold.
    /// </summary>
    private int motoUpgradeCost;
    /// <summary>
    /// Per-stat money prices, set by refreshAcc, refreshBreak and refreshSpeed only when the bike
    /// is owned, the stat is below its cap and the bike is not flagged as upgrading; otherwise the
    /// previous value stays.
    /// </summary>
    private int motoUpgradeAccCost;
    private int motoUpgradeBreakCost;
    private int motoUpgradeSpeedCost;
    /// <summary>
    /// Gold threshold checked by finishUpgrade and the three per-stat finish methods before they
    /// apply a level; none of them subtracts it.
    /// </summary>
    private int motoFinishUpCost;
    
    /// <summary>
    /// Display names indexed by CurPlayerMotoId; the seven entries match the 0 to 6 range that
    /// changeMoto enforces.
    /// </summary>
    private string[] motoNameStr = new string[] {
        "YZF-R1 WGP",
        "GSX-R1000",
        "CBR1000RR",
        "HP4",
        "GP1(400)",
        "GSX-R750",
        "GSX1300R"
    };

    /// <summary>
    /// Sprite names for the grade badge, one per bike in the same order as motoNameStr; refreshUI
    /// assigns them to motoStarStrPic.
    /// </summary>
    private string[] motoStarStr = new string[] {
        "D",
        "C",
        "C",
        "B",
        "B",
        "A",
        "S"
    };

    /// <summary>
    /// Money price by bike id, read by refreshUI for locked bikes only; bike 0 costs 0 and, for
    /// example, bike 3 costs 20000. changeMoto keeps the id within 0 to 6, so only the first seven
    /// entries are read through it.
    /// </summary>
    private int[] motoValue = new int[] {
        0,
        10000,
        15000,
        20000,
        25000,
        30000,
        35000,
        40000,
        45000,
        50000
    };

    public int timeValuePerGold = 20;

    /// <summary>
    /// Shown only while an upgrade is pending on an owned bike below the cap; refreshUI hides it in
    /// every other state.
    /// </summary>
    [SerializeField] public UILabel upgradeTime;
    /// <summary>
    /// refreshUI shows motoBack for owned bikes and unlockObj, holding the two lock pieces, for
    /// locked ones.
    /// </summary>
    [SerializeField] public GameObject motoBack;
    [SerializeField] public GameObject unlockObj;
    [SerializeField] public GameObject unlock1;
    [SerializeField] public GameObject unlock2;
    /// <summary>
    /// Cached in Awake so refreshUI can reset the lock pieces to full opacity after the unlock
    /// animation.
    /// </summary>
    private UISprite unlock1Sprite;
    private UISprite unlock2Sprite;
    /// <summary>
    /// Sweep effect drawn over the lock; buyMoto resets fillAmount to 0 and Update raises it toward
    /// 1.
    /// </summary>
    [SerializeField] [FormerlySerializedAs("OldName")] public UISprite unlockGlare;
    /// <summary>
    /// Glare fill per second; at 1.0 the sweep takes about one second, and completeBuy follows 0.5
    /// seconds after it finishes.
    /// </summary>
    public float unlockFillAmountChangeSpeed = 1.0f;

    [SerializeField] public GameObject upgradeGlare;

    /// <summary>
    /// Shown by refreshUI on a locked bike whose predecessor has not reached MotoMax_Lv, together
    /// with a disabled Buy button.
    /// </summary>
    [SerializeField] public GameObject hintUpgradePrevious;

    [SerializeField] public UIButton btBuyColor;
    /// <summary>
    /// One button per paint; changeColor finds the chosen index by comparing the clicked object's
    /// name with these, so the names must be distinct.
    /// </summary>
    [SerializeField] public UIButton[] btColor = new UIButton[DalneroClass_WholeData.MotoColourCount];
    /// <summary>
    /// Local positions of the paint slots; colorHighLight is moved onto the selected slot and
    /// btBuyColor sits at a fixed offset from it.
    /// </summary>
    [SerializeField] public Vector3[] btBuyPos = new Vector3[DalneroClass_WholeData.MotoColourCount];
    [SerializeField] public Transform colorHighLight;
    /// <summary>
    /// Gold price of one paint. isMotoColorBuy is indexed by paint rather than by bike, so a bought
    /// paint counts as owned for every bike.
    /// </summary>
    public int colorCost = 29;
    public UISprite motoStarStrPic;
    /// <summary>
    /// Set in Awake and cleared in OnDestroy, so other code sees null once the menu object is
    /// destroyed.
    /// </summary>
    public static DalneroClass_SelectMotoMenu instance;

    void Awake()
    {
        // Registers the singleton and routes clicks: both arrows share changeMoto and every paint
        // button shares changeColor, and those handlers tell the senders apart by object name.
        instance = this;

        UIEventListener.Get(btStart.gameObject).onClick = startGame;
        UIEventListener.Get(btUpgrade.gameObject).onClick = upgrade;
        UIEventListener.Get(btPrevious.gameObject).onClick = changeMoto;
        UIEventListener.Get(btNext.gameObject).onClick = changeMoto;
        UIEventListener.Get(btBuy.gameObject).onClick = buyMoto;
        UIEventListener.Get(btfreegold.gameObject).onClick = FreeGoldEvent;

        // Per-stat buttons spend money to raise one stat by one level; btUpgrade, wired above,
        // raises the whole bike for gold.
        UIEventListener.Get(btUpgradeSpeed.gameObject).onClick = upgradeSpeed;
        UIEventListener.Get(btUpgradeAcc.gameObject).onClick = upgradeAcceleration;
        UIEventListener.Get(btUpgradeBreak.gameObject).onClick = upgradeBreak;

        for (int i = 0; i < DalneroClass_WholeData.MotoColourCount; ++i)
        {
            UIEventListener.Get(btColor[i].gameObject).onClick = changeColor;
        }

        UIEventListener.Get(btBuyColor.gameObject).onClick = buyColor;

        // The lock sprites are cached here because refreshUI resets their alpha each time a locked
        // bike is shown.
        unlock1Sprite = unlock1.GetComponent<UISprite>();
        unlock2Sprite = unlock2.GetComponent<UISprite>();

        showLevels.SetActive(false);

        UIEventListener.Get(PaintUI.gameObject).onClick = ShowPaintingUI;
        UIEventListener.Get(UpgradeUI.gameObject).onClick = ShowUpgradeUI;

        // PlayerPrefs.GetInt returns 0 for a missing key, so a bike whose stats were never raised
        // on their own loads as level 0, which the stat code treats as having no level of its own
        // yet. Keys are "Speed", "Acc" or "Break" followed by the bike id, e.g. "Acc3".
        for (int i = 0; i < AllSpeed.Length; i++)
        {
            this.AllSpeed[i] = PlayerPrefs.GetInt("Speed" + i);
        }
        for (int i = 0; i < AllAcc.Length; i++)
        {
            this.AllAcc[i] = PlayerPrefs.GetInt("Acc" + i);
        }
        for (int i = 0; i < AllBreak.Length; i++)
        {
            this.AllBreak[i] = PlayerPrefs.GetInt("Break" + i);
        }
    }

    private void buyColor(GameObject obj)
    {
        DalneroClass_AudioManager.instance.play(AudioType.Button_Press);
       
        // Paint is paid in gold; when gold is short a toast is shown and nothing changes.
        if (DalneroClass_GameData_.currentGold >= colorCost)
        {
            DalneroClass_GameData_.currentGold -= colorCost;
            DalneroClass_GameData_.setGold(DalneroClass_GameData_.currentGold);

            // Ownership is recorded against the paint index, then the paint is assigned to the
            // current bike so it stays selected on return.
            DalneroClass_GameData_.isMotoColorBuy[DalneroClass_WholeData.CurCorlourIndex] = true;
            DalneroClass_GameData_.setIsMotoColorBeBuy(DalneroClass_WholeData.CurCorlourIndex, true);
            DalneroClass_GameData_.motoColorIndex[DalneroClass_WholeData.CurPlayerMotoId] = DalneroClass_WholeData.CurCorlourIndex;

            DalneroClass_GameData_.setMotoColorIndex(DalneroClass_WholeData.CurPlayerMotoId, DalneroClass_WholeData.CurCorlourIndex);

            ++DalneroClass_GameData_.buyColorNum;
            DalneroClass_GameData_.setBuyColorNum(DalneroClass_GameData_.buyColorNum);
            // The tier for achievement 6 follows the purchase count: 1 gives 0, 2 gives 1, 3 gives
            // 2 and 4 or more gives 3, so the third purchase stores 2.
            if (DalneroClass_GameData_.buyColorNum >= 4)
                DalneroClass_GameData_.canGetAchievementIndex[6] = 3;
            else if (DalneroClass_GameData_.buyColorNum >= 3)
                DalneroClass_GameData_.canGetAchievementIndex[6] = 2;
            else if (DalneroClass_GameData_.buyColorNum >= 2)
                DalneroClass_GameData_.canGetAchievementIndex[6] = 1;
            else if (DalneroClass_GameData_.buyColorNum >= 1)
                DalneroClass_GameData_.canGetAchievementIndex[6] = 0;

            if (DalneroClass_PublicMenu.instance != null)
            {
                DalneroClass_PublicMenu.instance.refreshMoneyAndGold();
            }

            DalneroClass_GameData_.setCanGetAchievementIndex(6, DalneroClass_GameData_.canGetAchievementIndex[6]);
            DalneroClass_GameData_.saveData();

            // With the paint now owned, refreshCurrentColor hides the buy button and refreshUI
            // enables Start.
            refreshCurrentColor();
            refreshUI();
        }
        else
        {
            DalneroClass_HandelSDK.showToast("Gold is not enough!");
        }
    }

    private void buyMoto(GameObject obj)
    {
        DalneroClass_AudioManager.instance.play(AudioType.Button_Press);
        DalneroClass_TurtorialController.instance.onButtonClick();
        // motoBuyCost must already have been set by refreshUI for the bike on screen; it is the
        // motoValue entry for CurPlayerMotoId.
        if (DalneroClass_GameData_.currentMoney >= motoBuyCost)
        {
            DalneroClass_GameData_.currentMoney -= motoBuyCost;
            DalneroClass_GameData_.setMoney(DalneroClass_GameData_.currentMoney);

            if (DalneroClass_PublicMenu.instance != null)
            {

                DalneroClass_PublicMenu.instance.refreshMoneyAndGold();
            }
            
            DalneroClass_GameData_.isMotoBuy[DalneroClass_WholeData.CurPlayerMotoId] = true;
            DalneroClass_GameData_.setIsMotoBeBuy(DalneroClass_WholeData.CurPlayerMotoId, true);

            // The tier for achievement 5 follows the owned count: 2 to 4 gives 0, 5 to 9 gives 1
            // and 10 or more gives 2; a count of 1 leaves the stored tier unchanged.
            DalneroClass_GameData_.hasMotoNum++;
            DalneroClass_GameData_.setHasMotoNum(DalneroClass_GameData_.hasMotoNum);
            if (DalneroClass_GameData_.hasMotoNum >= 10)
                DalneroClass_GameData_.canGetAchievementIndex[5] = 2;
            else if (DalneroClass_GameData_.hasMotoNum >= 5)
                DalneroClass_GameData_.canGetAchievementIndex[5] = 1;
            else if (DalneroClass_GameData_.hasMotoNum >= 2)
                DalneroClass_GameData_.canGetAchievementIndex[5] = 0;
            DalneroClass_GameData_.setCanGetAchievementIndex(5, DalneroClass_GameData_.canGetAchievementIndex[5]);

            DalneroClass_GameData_.saveData();

            // Starts the unlock sequence in Update. refreshUI is not called here, so the lock
            // stays drawn while the glare fills; completeBuy calls it afterwards.
            isBuyMoto = true;
            unlockGlare.gameObject.SetActiveRecursively(true);
            unlockGlare.fillAmount = 0.0f;

            // Input stays off, both here and in the public menu, until completeBuy turns it back
            // on after the animation.
            disableControl();
            if (DalneroClass_PublicMenu.instance != null)
            {
                DalneroClass_PublicMenu.instance.dalneroFunc_RemoveControl();
            }
            // The bike now counts as owned, so this shows the preview bars straight away.
            refreshMotoAttribute();
        }
        else
        {
            DalneroClass_HandelSDK.showToast("Money is not enough!");
        }
    }

    private void changeColor(GameObject obj)
    {
        DalneroClass_AudioManager.instance.play(AudioType.Button_Press);

        // If no button name matches, CurCorlourIndex keeps its previous value.
        for (int i = 0; i < DalneroClass_WholeData.MotoColourCount; ++i)
        {
            if (obj.name == btColor[i].name)
            {
                DalneroClass_WholeData.CurCorlourIndex = i;
                break;
            }
        }

        // Refreshes before saving so that an unowned paint can be previewed: the model and
        // highlight change, and refreshUI disables Start.
        refreshCurrentColor();
        refreshUI();

        // Only an owned paint is saved as the bike's choice; an unowned one is shown but not
        // stored.
        if (DalneroClass_GameData_.isMotoColorBuy[DalneroClass_WholeData.CurCorlourIndex])
        {
            DalneroClass_GameData_.motoColorIndex[DalneroClass_WholeData.CurPlayerMotoId] = DalneroClass_WholeData.CurCorlourIndex;
            DalneroClass_GameData_.setMotoColorIndex(DalneroClass_WholeData.CurPlayerMotoId, DalneroClass_WholeData.CurCorlourIndex);
            DalneroClass_GameData_.saveData();
        }
    }

    private void changeMoto(GameObject obj)
    {
        DalneroClass_AudioManager.instance.play(AudioType.Button_Press);

        // Both arrows call this method; the previous arrow is recognised by its object name, and
        // any other sender steps forward.
        if (obj.name.CompareTo(btPrevious.name) == 0)
        {
            // The index is clamped to 0..6. At a bound it does not change, fromPos is not updated
            // and isChangingMoto stays false, so the highlight stays put, but the refresh steps
            // below still run.
            if (DalneroClass_WholeData.CurPlayerMotoId > 0)
            {
                --DalneroClass_WholeData.CurPlayerMotoId;

                fromPos = highLight.position;
                isChangingMoto = true;
            }
        }
        else
        {
            if (DalneroClass_WholeData.CurPlayerMotoId < 6)
            {
                ++DalneroClass_WholeData.CurPlayerMotoId;

                fromPos = highLight.position;
                isChangingMoto = true;
            }
        }

        // Only an owned bike becomes the saved current bike; a locked one is shown without
        // changing the stored choice.
        if (DalneroClass_GameData_.isMotoBuy[DalneroClass_WholeData.CurPlayerMotoId])
        {
            DalneroClass_GameData_.currentPlayerMoto = DalneroClass_WholeData.CurPlayerMotoId;
            DalneroClass_GameData_.setCurrentPlayerMotoID(DalneroClass_GameData_.currentPlayerMoto);
            DalneroClass_GameData_.saveData();
        }
        // Restores the paint last saved for this bike so the paint controls and the model match
        // it.
        DalneroClass_WholeData.CurCorlourIndex = DalneroClass_GameData_.motoColorIndex[DalneroClass_WholeData.CurPlayerMotoId];

        refreshArrowUI();
        refreshUI();
        refreshMotoAttribute();

        // The old model is hidden before the new one is shown, and the paint is refreshed after
        // showMoto so it applies to the new model.
        DalneroClass_MotoShowManager.instance.HideCurMoto();
        DalneroClass_MotoShowManager.instance.showMoto(DalneroClass_WholeData.CurPlayerMotoId);

        refreshCurrentColor();

        // Sets the lerp target and resets t so Update starts a fresh glide from fromPos.
        targetPos = shadow[DalneroClass_WholeData.CurPlayerMotoId].position;
        t = 0;

        DalneroClass_TurtorialController.instance.onButtonClick();
        // While tutorial step 6 is unfinished, landing on bike 1 may trigger the buy-second-bike
        // hint.
        if(!DalneroClass_GameData_.hasPassTutorial[6])
        {
            hintBuySecondMoto();
        }
    }

    private Vector3 targetPos;
    private Vector3 fromPos;

    /// <summary>
    /// Rest positions of the two lock pieces; refreshUI moves them back here after the unlock
    /// animation has displaced them.
    /// </summary>
    public Vector3 lock1OriginPos;
    public Vector3 lock2OriginPos;

    /// <summary>
    /// Amount t grows per second in Update; with 2, for example, the glide takes half a second.
    /// </summary>
    public float highLightMoveSpeed;
    private float t; 

    private void completeBuy()
    {
        // Reached through Invoke("completeBuy") in Update, so the method name must match that
        // string. refreshUI now draws the bike as owned and hides the lock.
        refreshUI();
        enableControl();

        if (DalneroClass_PublicMenu.instance != null)
        {
            DalneroClass_PublicMenu.instance.dalneroFunc_AddControl();
        }
        // After bike 1 is bought, the quick-unlock hint appears and hideHintQuick, also invoked by
        // a name string, hides it one second later.
        if (DalneroClass_WholeData.CurPlayerMotoId == 1)
        {
            hintUnlockQuick.SetActiveRecursively(true);
            Invoke("hideHintQuick", 1.0f);
        }
    }

    [SerializeField] public UIButton btUpgradeSpeed;
    [SerializeField] public UIButton btUpgradeAcc;
    [SerializeField] public UIButton btUpgradeBreak;

    [SerializeField] public UILabel motoUpgradeSpeedCostTXT;
    [SerializeField] public UILabel motoUpgradeAccCostTXT;
    [SerializeField] public UILabel motoUpgradeBreakCostTXT;

    /// <summary>
    /// Level last computed by finishUpgradeSpeed, finishUpgradeAcceleration or finishUpgradeBreak
    /// for the current bike; the stored value lives in AllSpeed, AllAcc and AllBreak.
    /// </summary>
    public int  SpeedLevel;
    public int  AccLevel;
    public int  BreakLevel;
    /// <summary>
    /// Per-bike stat levels indexed by bike id, loaded in Awake and written to PlayerPrefs whenever
    /// they change; 0 means no per-stat level has been stored.
    /// </summary>
    public int[] AllSpeed = new int[7];
    public int[] AllAcc = new int[7];
    public int[] AllBreak = new int[7];
    /// <summary>
    /// Panel with the paint and upgrade entries; refreshUI shows it only for an owned bike while
    /// UpgradeOneByOne is inactive.
    /// </summary>
    public GameObject PaintAndUpgrad;
    public UIButton PaintUI;
    public UIButton UpgradeUI;
    public GameObject zi_kuang;

    /// <summary>
    /// Per-stat upgrade panel opened by ShowUpgradeUI; refreshUI keeps Start hidden while it is
    /// active.
    /// </summary>
    public GameObject UpgradeOneByOne;
    public GameObject Painting;
    /// <summary>
    /// Bars and texts of the per-stat panel: the capitalised labels hold the current value, the
    /// lowercase ones "Level" plus a number, and the right* labels the value at the next level.
    /// </summary>
    public UISlider SpeedSlider;
    public UISlider AccSlider;
    public UISlider BreakSlider;
    public UILabel SpeedLable;
    public UILabel AccLable;
    public UILabel BreakLable;
    public UILabel speedLable;
    public UILabel accLable;
    public UILabel breakLable;
    public UILabel rightSpeed;
    public UILabel rightAcc;
    public UILabel rightBreak;

    void OnDestroy()
    {
        // Reached when hide destroys the object; clearing the static reference stops other code
        // from calling into a destroyed menu.
        instance = null;
    }

    public void disableControl()
    {
        // Used while a bike purchase animates; navigation, Start, upgrade, Buy, Finish and paint
        // buttons stay off until enableControl.
        btStart.isEnabled = false;
        btUpgrade.isEnabled = false;
        btNext.isEnabled = false;
        btPrevious.isEnabled = false;
        btBuy.isEnabled = false;
        btFinish.isEnabled = false;
        btBuyColor.isEnabled = true;

        for (int i = 0; i < btColor.Length; ++i)
        {
            btColor[i].isEnabled = false;
        }
    }

    public void enableControl()
    {
        // Start follows paint ownership, the same rule refreshUI applies, so an unowned paint
        // still blocks racing.
        if (DalneroClass_GameData_.isMotoColorBuy[DalneroClass_WholeData.CurCorlourIndex])
        {
            btStart.isEnabled = true;
        }
        else
        {
            btStart.isEnabled = false;
        }

        // The three per-stat buttons are enabled here as well, although disableControl does not
        // change them.
        btUpgrade.isEnabled = true;
        btNext.isEnabled = true;
        btPrevious.isEnabled = true;
        btUpgradeSpeed.isEnabled = true;
        btUpgradeAcc.isEnabled = true;
        btUpgradeBreak.isEnabled = true;

        // A bike can only be bought once the bike before it is owned and at level 6, as refreshUI
        // hints. Bike 0 has no predecessor, so its Buy button is always enabled here.
        if ((DalneroClass_WholeData.CurPlayerMotoId > 0)
            && (!DalneroClass_GameData_.isMotoBuy[DalneroClass_WholeData.CurPlayerMotoId - 1] || DalneroClass_GameData_.motoLevel[DalneroClass_WholeData.CurPlayerMotoId - 1] < DalneroClass_WholeData.MotoMax_Lv))
        {
            btBuy.isEnabled = false;
        }
        else
        {
            btBuy.isEnabled = true;
        }

        btFinish.isEnabled = true;
        btBuyColor.isEnabled = true;

        for (int i = 0; i < btColor.Length; ++i)
        {
            btColor[i].isEnabled = true;
        }
    }

    private void finishUpgrade()
    {
        DalneroClass_AudioManager.instance.play(AudioType.Button_Press);
        // Compares gold with motoFinishUpCost but takes none; upgrade has already subtracted the
        // whole-bike price before it calls this.
        if (DalneroClass_GameData_.currentGold >= motoFinishUpCost)
        {
            // Sets the bike level and all three stats to MotoMax_Lv, in memory and in PlayerPrefs,
            // so the per-stat panel reads every stat as maxed.
            DalneroClass_GameData_.setMotoLevel(DalneroClass_WholeData.CurPlayerMotoId, DalneroClass_WholeData.MotoMax_Lv);
            AllSpeed[DalneroClass_WholeData.CurPlayerMotoId] = DalneroClass_WholeData.MotoMax_Lv;
            AllAcc[DalneroClass_WholeData.CurPlayerMotoId] = DalneroClass_WholeData.MotoMax_Lv;
            AllBreak[DalneroClass_WholeData.CurPlayerMotoId] = DalneroClass_WholeData.MotoMax_Lv;
            PlayerPrefs.SetInt("Speed" + DalneroClass_WholeData.CurPlayerMotoId, DalneroClass_WholeData.MotoMax_Lv);
            PlayerPrefs.SetInt("Acc" + DalneroClass_WholeData.CurPlayerMotoId, DalneroClass_WholeData.MotoMax_Lv);
            PlayerPrefs.SetInt("Break" + DalneroClass_WholeData.CurPlayerMotoId, DalneroClass_WholeData.MotoMax_Lv);

            // Clears the pending flag set by upgrade, so refreshUI shows neither the timer nor the
            // Finish button.
            DalneroClass_GameData_.isMotoUpgrade[DalneroClass_WholeData.CurPlayerMotoId] = false;
            DalneroClass_GameData_.setIsMotoUpgrade(DalneroClass_WholeData.CurPlayerMotoId, false);
            DalneroClass_GameData_.saveData();

            refreshMotoAttribute();
            refreshUI();
            DalneroClass_PublicMenu.instance.refreshMoneyAndGold();
        }
        else
        {
            DalneroClass_HandelSDK.showToast("Gold is not enough!");
        }
    }

    private void finishUpgradeSpeed()
    {
        DalneroClass_AudioManager.instance.play(AudioType.Button_Press);
        if (DalneroClass_GameData_.currentGold >= motoFinishUpCost)
        {
            // A stored 0 means speed was never raised on its own, so it starts from the bike's
            // motoLevel: motoLevel 3 gives level 4. Otherwise the stored level goes up by one,
            // e.g. from 4 to 5.
            if (AllSpeed[DalneroClass_WholeData.CurPlayerMotoId] == 0)
            {
                SpeedLevel = DalneroClass_GameData_.motoLevel[DalneroClass_WholeData.CurPlayerMotoId];
                SpeedLevel++;
                AllSpeed[DalneroClass_WholeData.CurPlayerMotoId] = SpeedLevel;
                PlayerPrefs.SetInt("Speed" + DalneroClass_WholeData.CurPlayerMotoId, SpeedLevel);

            }
            else
            {
                SpeedLevel = AllSpeed[DalneroClass_WholeData.CurPlayerMotoId] + 1;
                AllSpeed[DalneroClass_WholeData.CurPlayerMotoId] = SpeedLevel;
                PlayerPrefs.SetInt("Speed" + DalneroClass_WholeData.CurPlayerMotoId, SpeedLevel);

            }

            // Clearing the flag set by upgradeSpeed lets refreshSpeed compute the next price
            // instead of skipping it.
            DalneroClass_GameData_.isMotoUpgrade[DalneroClass_WholeData.CurPlayerMotoId] = false;
            DalneroClass_GameData_.setIsMotoUpgrade(DalneroClass_WholeData.CurPlayerMotoId, false);
            DalneroClass_GameData_.saveData();

            // refreshMotoAttribute_Speed writes the old cost into the label, then refreshSpeed
            // computes the new cost and overwrites it; at the cap the label keeps "MAX" because
            // refreshSpeed skips pricing there.
            refreshMotoAttribute_Speed();
            refreshSpeed();
            
            // Also redraws the overview bars, which use the larger of AllSpeed and motoLevel.
            refreshMotoAttribute();
           
            DalneroClass_PublicMenu.instance.refreshMoneyAndGold();
        }
        else
        {
            DalneroClass_HandelSDK.showToast("Gold is not enough!");
        }

    }

    private void finishUpgradeAcceleration()
    {
        DalneroClass_AudioManager.instance.play(AudioType.Button_Press);
        if (DalneroClass_GameData_.currentGold >= motoFinishUpCost)
        {
            // Same rule as for speed: a stored 0 becomes motoLevel plus one, and any other value
            // goes up by one.
            if (AllAcc[DalneroClass_WholeData.CurPlayerMotoId] == 0)
            {
                AccLevel = DalneroClass_GameData_.motoLevel[DalneroClass_WholeData.CurPlayerMotoId];
                AccLevel++;
                AllAcc[DalneroClass_WholeData.CurPlayerMotoId] = AccLevel;
                PlayerPrefs.SetInt("Acc" + DalneroClass_WholeData.CurPlayerMotoId, AccLevel);
                
            }
            else
            {
                AccLevel = AllAcc[DalneroClass_WholeData.CurPlayerMotoId] + 1;
                AllAcc[DalneroClass_WholeData.CurPlayerMotoId] = AccLevel;
                PlayerPrefs.SetInt("Acc" + DalneroClass_WholeData.CurPlayerMotoId, AccLevel);

            }
            DalneroClass_GameData_.isMotoUpgrade[DalneroClass_WholeData.CurPlayerMotoId] = false;
            DalneroClass_GameData_.setIsMotoUpgrade(DalneroClass_WholeData.CurPlayerMotoId, false);
            DalneroClass_GameData_.saveData();

            // Here the price is computed first, and refreshMotoAttribute_Acceleration then writes
            // it into the label, so the label shows the new price directly.
            refreshAcc();
            refreshMotoAttribute_Acceleration(); 
            DalneroClass_PublicMenu.instance.refreshMoneyAndGold();

            refreshMotoAttribute();
        }
        else
        {
            DalneroClass_HandelSDK.showToast("Gold is not enough!");
        }
    }

    private void finishUpgradeBreak()
    {
        DalneroClass_AudioManager.instance.play(AudioType.Button_Press);
        if (DalneroClass_GameData_.currentGold >= motoFinishUpCost)
        {
            // Same level rule as for speed and acceleration, stored under "Break" plus the bike
            // id.
            if (AllBreak[DalneroClass_WholeData.CurPlayerMotoId] == 0)
            {
                BreakLevel = DalneroClass_GameData_.motoLevel[DalneroClass_WholeData.CurPlayerMotoId];
                BreakLevel++;
                AllBreak[DalneroClass_WholeData.CurPlayerMotoId] = BreakLevel;
                PlayerPrefs.SetInt("Break" + DalneroClass_WholeData.CurPlayerMotoId, BreakLevel);
               
            }
            else
            {
                BreakLevel = AllBreak[DalneroClass_WholeData.CurPlayerMotoId] + 1;
                AllBreak[DalneroClass_WholeData.CurPlayerMotoId] = BreakLevel;
                PlayerPrefs.SetInt("Break" + DalneroClass_WholeData.CurPlayerMotoId, BreakLevel);

            }
            DalneroClass_GameData_.isMotoUpgrade[DalneroClass_WholeData.CurPlayerMotoId] = false;
            DalneroClass_GameData_.setIsMotoUpgrade(DalneroClass_WholeData.CurPlayerMotoId, false);
            DalneroClass_GameData_.saveData();

            // Same order as the speed path: the label first gets the old cost, then refreshBreak
            // overwrites it with the new one.
            refreshMotoAttribute_Break();
            refreshBreak();


            DalneroClass_PublicMenu.instance.refreshMoneyAndGold();

            refreshMotoAttribute();
        }
        else
        {
            DalneroClass_HandelSDK.showToast("Gold is not enough!");
        }
    }

    public void hide()
    {
        // Destroys the whole menu object, after which OnDestroy clears instance.
        Destroy(gameObject);
    }

    private void hideHintQuick()
    {
        // Invoked by name from completeBuy one second after bike 1 is bought.
        hintUnlockQuick.SetActiveRecursively(false);
    }

    private void hintBuySecondMoto()
    {
        // The hint fires only on bike 1 while it is still locked and bike 0 has reached
        // MotoMax_Lv, the state in which refreshUI enables Buy for bike 1.
        if(DalneroClass_WholeData.CurPlayerMotoId == 1 && 
            !DalneroClass_GameData_.isMotoBuy[1] &&
           DalneroClass_GameData_.motoLevel[0] >= DalneroClass_WholeData.MotoMax_Lv)
        {
            DalneroClass_TurtorialController.instance.onHintBuySecondMoto();
        }
    }

    private void hintNextMoto()
    {
        // Requires that no pop-up window is open or displayed, that bike 0 is on screen at
        // MotoMax_Lv and that bike 1 is still locked.
        if(DalneroClass_PopWindowMenu.instance == null && 
            !DalneroClass_ControlInMainMenu.instance.isDisplayPopWindow &&
            DalneroClass_WholeData.CurPlayerMotoId == 0 && 
            DalneroClass_GameData_.motoLevel[DalneroClass_WholeData.CurPlayerMotoId] >= DalneroClass_WholeData.MotoMax_Lv &&
            !DalneroClass_GameData_.isMotoBuy[1])
        {
            DalneroClass_TurtorialController.instance.onHintNextMoto();
        }
    }

    private void normaliseScale()
    {
        // GetComponentsInChildren returns this transform and its active descendants; each gets
        // local scale 1 except objects named "zi_kuang", which keep theirs. show() calls this
        // after re-parenting, which keeps world scale and so can change local scales.
        Transform[] trans = transform.GetComponentsInChildren<Transform>();

        for (int i = 0; i < trans.Length; ++i)
        {
            if (trans[i].name.Equals("zi_kuang"))
            {
                continue;
            }
            trans[i].localScale = Vector3.one;
        }
    }

    private void refreshArrowUI()
    {
        // Hides whichever arrow would step past 0 or 6, the same bounds changeMoto enforces.
        if (DalneroClass_WholeData.CurPlayerMotoId <= 0)
        {
            btPrevious.gameObject.SetActiveRecursively(false);
            btNext.gameObject.SetActiveRecursively(true);
        }
        else if (DalneroClass_WholeData.CurPlayerMotoId >= 6)
        {
            btPrevious.gameObject.SetActiveRecursively(true);
            btNext.gameObject.SetActiveRecursively(false);
        }
        else
        {
            btPrevious.gameObject.SetActiveRecursively(true);
            btNext.gameObject.SetActiveRecursively(true);
        }
    }

    public void refreshCurrentColor()
    {
        // Repaints the shown model first, then moves the highlight onto the selected paint slot.
        DalneroClass_MotoShowManager.instance.refreshMotoColor();

        colorHighLight.localPosition = btBuyPos[DalneroClass_WholeData.CurCorlourIndex];

        // The paint buy button appears only for an owned bike whose selected paint is not owned
        // yet.
        if (DalneroClass_GameData_.isMotoBuy[DalneroClass_WholeData.CurPlayerMotoId])
        {
            if (DalneroClass_GameData_.isMotoColorBuy[DalneroClass_WholeData.CurCorlourIndex])
            {
                btBuyColor.gameObject.SetActive(false);
            }
            else
            {
                btBuyColor.gameObject.SetActive(true);
                // Placed at a fixed offset from the slot: a slot at (100, 0, 0) puts the button at
                // (60, 85, 0).
                btBuyColor.transform.localPosition = btBuyPos[DalneroClass_WholeData.CurCorlourIndex] + new Vector3(-40, 85, 0);
            }
        }
        else
        {
            btBuyColor.gameObject.SetActive(false);
        }
    }

    private void refreshMotoAttribute()
    {
        #region if
        // Preview bars exist only for owned bikes; locked ones show just the current bars.
        if(!DalneroClass_GameData_.isMotoBuy[DalneroClass_WholeData.CurPlayerMotoId])
        {
            progressBarSpeedLevelUp.gameObject.SetActiveRecursively(false);
            progressBarBrakeDisLevelUp.gameObject.SetActiveRecursively(false);
            progressBarSpeedTimeLevelUp.gameObject.SetActiveRecursively(false);
        }
        else
        {
            progressBarSpeedLevelUp.gameObject.SetActiveRecursively(true);
            progressBarBrakeDisLevelUp.gameObject.SetActiveRecursively(true);
            progressBarSpeedTimeLevelUp.gameObject.SetActiveRecursively(true);
        }
        #endregion
        // The preview level is motoLevel plus 5, capped at MotoMax_Lv: motoLevel 0 gives 5, and
        // any sum above the cap becomes the cap.
        int level = (DalneroClass_GameData_.motoLevel[DalneroClass_WholeData.CurPlayerMotoId] + 5);
        if (level >= DalneroClass_WholeData.MotoMax_Lv)
        {
            level = DalneroClass_WholeData.MotoMax_Lv;
        }


        // The speed bar is the value divided by the maximum from getMaxValue(9, 0); the current
        // value uses the larger of AllSpeed and motoLevel, so a per-stat level below the bike
        // level has no effect.
        float maxValue = DalneroClass_MotoData.getMaxValue(9, 0);

        float curValue = DalneroClass_MotoData.GetCurMotoValue(DalneroClass_WholeData.CurPlayerMotoId, 0, AllSpeed[DalneroClass_WholeData.CurPlayerMotoId] > DalneroClass_GameData_.motoLevel[DalneroClass_WholeData.CurPlayerMotoId] ? AllSpeed[DalneroClass_WholeData.CurPlayerMotoId] : DalneroClass_GameData_.motoLevel[DalneroClass_WholeData.CurPlayerMotoId]);

        float lastRate = DalneroClass_MotoData.GetCurMotoValue(DalneroClass_WholeData.CurPlayerMotoId, 0, level) / maxValue;
        float curRate = curValue / maxValue;

        progressBarSpeed.value = curRate;
        progressBarSpeedLevelUp.value = lastRate;

        float baseValue_2 = DalneroClass_MotoData.GetBase_Value(DalneroClass_WholeData.CurPlayerMotoId, 1);

        float curValue_2 = DalneroClass_MotoData.GetCurMotoValue(DalneroClass_WholeData.CurPlayerMotoId, 1, AllAcc[DalneroClass_WholeData.CurPlayerMotoId] > DalneroClass_GameData_.motoLevel[DalneroClass_WholeData.CurPlayerMotoId] ? AllAcc[DalneroClass_WholeData.CurPlayerMotoId] : DalneroClass_GameData_.motoLevel[DalneroClass_WholeData.CurPlayerMotoId]);

        float lastChangeValue_2 = DalneroClass_MotoData.GetCurMotoValue(DalneroClass_WholeData.CurPlayerMotoId, 1, level);

        float maxValue_2 = DalneroClass_MotoData.getMaxValue(9, 1);

        // For stats 1 and 3 the bar is (base - value + max) / base, which grows as the value
        // shrinks: with base 10, max 4 and value 8 it is (10 - 8 + 4) / 10 = 0.6.
        float lastRate_2 = (baseValue_2 - lastChangeValue_2 + maxValue_2) / baseValue_2;
        float curRate_2 = (baseValue_2 - curValue_2 + maxValue_2) / baseValue_2;

        progressBarSpeedTime.value = curRate_2;
        progressBarSpeedTimeLevelUp.value = lastRate_2;

        float baseValue_3 = DalneroClass_MotoData.GetBase_Value(DalneroClass_WholeData.CurPlayerMotoId, 3);

        float curValue_3 = DalneroClass_MotoData.GetCurMotoValue(DalneroClass_WholeData.CurPlayerMotoId, 3, AllBreak[DalneroClass_WholeData.CurPlayerMotoId] > DalneroClass_GameData_.motoLevel[DalneroClass_WholeData.CurPlayerMotoId] ? AllBreak[DalneroClass_WholeData.CurPlayerMotoId] : DalneroClass_GameData_.motoLevel[DalneroClass_WholeData.CurPlayerMotoId]);

        float lastChangeValue_3 = DalneroClass_MotoData.GetCurMotoValue(DalneroClass_WholeData.CurPlayerMotoId, 3, level);
        float maxValue_3 = DalneroClass_MotoData.getMaxValue(9, 3);

        float lastRate_3 = (baseValue_3 - lastChangeValue_3 + maxValue_3) / baseValue_3;
        float curRate_3 = (baseValue_3 - curValue_3 + maxValue_3) / baseValue_3;

        progressBarBrakeDis.value = curRate_3;
        progressBarBrakeDisLevelUp.value = lastRate_3;
             

        // Speed prints as the value times 1.5 with no decimals (120 shows "180"), stat 1 prints
        // with one decimal, and stat 3 prints as 100 minus the value, so 35 shows "65".
        speedValue.text = (curValue * 1.5f).ToString("0");

        speedTimeValue.text = (curValue_2).ToString("0.0");

        brakeDisValue.text = (100.0f - curValue_3).ToString("0");
    }

    private void refreshMotoAttribute_Speed()
    {
        #region if
        // Unlike refreshMotoAttribute, for an owned bike this reactivates only the speed preview
        // bar.
        if (!DalneroClass_GameData_.isMotoBuy[DalneroClass_WholeData.CurPlayerMotoId])
        {
            progressBarSpeedLevelUp.gameObject.SetActiveRecursively(false);
            progressBarBrakeDisLevelUp.gameObject.SetActiveRecursively(false);
            progressBarSpeedTimeLevelUp.gameObject.SetActiveRecursively(false);
        }
        else
        {
            progressBarSpeedLevelUp.gameObject.SetActiveRecursively(true);
        }
        #endregion


        float maxValue = DalneroClass_MotoData.getMaxValue(9, 0);

        // A stored level 0 is drawn as level 1 with level 2 as the next one; otherwise current and
        // next are the stored level and one more.
        float curValue = DalneroClass_MotoData.GetCurMotoValue(DalneroClass_WholeData.CurPlayerMotoId, 0, AllSpeed[DalneroClass_WholeData.CurPlayerMotoId] == 0 ? 1 : AllSpeed[DalneroClass_WholeData.CurPlayerMotoId]);
        float nextCurValue = DalneroClass_MotoData.GetCurMotoValue(DalneroClass_WholeData.CurPlayerMotoId, 0, AllSpeed[DalneroClass_WholeData.CurPlayerMotoId] == 0 ? 2 : AllSpeed[DalneroClass_WholeData.CurPlayerMotoId] + 1);
        float curRate = curValue / maxValue;

        SpeedSlider.value = curRate;

        this.SpeedLable.text = (curValue * 1.5f).ToString("0");

        // At the cap the price reads "MAX", and both the gold icon, found by the child name
        // "goldPic" under the label's parent, and the next-value label are hidden.
        if(AllSpeed[DalneroClass_WholeData.CurPlayerMotoId] == DalneroClass_WholeData.MotoMax_Lv)
        {
            motoUpgradeSpeedCostTXT.text = "MAX";
            motoUpgradeSpeedCostTXT.parent.transform.FindChild("goldPic").gameObject.SetActive(false);
            rightSpeed.gameObject.SetActive(false);    
        }
        else
        {
            motoUpgradeSpeedCostTXT.text = motoUpgradeSpeedCost.ToString();
        }
        
        // Once all three stats of this bike are maxed, the whole-bike upgrade button goes away and
        // the bike level is saved as MotoMax_Lv to match.
        if (AllSpeed[DalneroClass_WholeData.CurPlayerMotoId] == DalneroClass_WholeData.MotoMax_Lv && AllAcc[DalneroClass_WholeData.CurPlayerMotoId] == DalneroClass_WholeData.MotoMax_Lv && AllBreak[DalneroClass_WholeData.CurPlayerMotoId] == DalneroClass_WholeData.MotoMax_Lv)
        {
            btUpgrade.gameObject.SetActive(false);
            DalneroClass_GameData_.setMotoLevel(DalneroClass_WholeData.CurPlayerMotoId, DalneroClass_WholeData.MotoMax_Lv);
        }


        // The level text follows the same rule that draws a stored 0 as level 1.
        if (AllSpeed[DalneroClass_WholeData.CurPlayerMotoId] == 0)
        {
            this.speedLable.text = "Level" + Convert.ToString(1);
        }
        else
            this.speedLable.text = "Level" + Convert.ToString(AllSpeed[DalneroClass_WholeData.CurPlayerMotoId]);
        

        rightSpeed.text= (nextCurValue * 1.5f).ToString("0") + "km/h";

    }

    private void refreshMotoAttribute_Acceleration()
    {
        #region if
        if (!DalneroClass_GameData_.isMotoBuy[DalneroClass_WholeData.CurPlayerMotoId])
        {
            progressBarSpeedLevelUp.gameObject.SetActiveRecursively(false);
            progressBarBrakeDisLevelUp.gameObject.SetActiveRecursively(false);
            progressBarSpeedTimeLevelUp.gameObject.SetActiveRecursively(false);
        }
        else
        {
            progressBarSpeedTimeLevelUp.gameObject.SetActiveRecursively(true);
        }
        #endregion


        float baseValue_2 = DalneroClass_MotoData.GetBase_Value(DalneroClass_WholeData.CurPlayerMotoId, 1);

        // Same level rule as for speed; the current value prints with two decimals and the next
        // one with an "s" suffix.
        float curValue_2 = DalneroClass_MotoData.GetCurMotoValue(DalneroClass_WholeData.CurPlayerMotoId, 1, AllAcc[DalneroClass_WholeData.CurPlayerMotoId] == 0 ? 1 : AllAcc[DalneroClass_WholeData.CurPlayerMotoId]);
        float nextCurValue_2 = DalneroClass_MotoData.GetCurMotoValue(DalneroClass_WholeData.CurPlayerMotoId, 1, AllAcc[DalneroClass_WholeData.CurPlayerMotoId] == 0 ? 2 : AllAcc[DalneroClass_WholeData.CurPlayerMotoId] + 1);
          
        float maxValue_2 = DalneroClass_MotoData.getMaxValue(9, 1);

        float curRate_2 = (baseValue_2 - curValue_2 + maxValue_2) / baseValue_2;

        AccSlider.value = curRate_2;

        AccLable.text = curValue_2.ToString("0.00");

        if (AllAcc[DalneroClass_WholeData.CurPlayerMotoId] == DalneroClass_WholeData.MotoMax_Lv)
        {
            motoUpgradeAccCostTXT.text = "MAX";
            motoUpgradeAccCostTXT.parent.transform.FindChild("goldPic").gameObject.SetActive(false);
            rightAcc.gameObject.SetActive(false);
        }
        else
        {
            motoUpgradeAccCostTXT.text = motoUpgradeAccCost.ToString();
        }
        // Same all-maxed check as in the speed and brake versions, so whichever stat reaches the
        // cap last triggers it.
        if (AllSpeed[DalneroClass_WholeData.CurPlayerMotoId] == DalneroClass_WholeData.MotoMax_Lv && AllAcc[DalneroClass_WholeData.CurPlayerMotoId] == DalneroClass_WholeData.MotoMax_Lv && AllBreak[DalneroClass_WholeData.CurPlayerMotoId] == DalneroClass_WholeData.MotoMax_Lv)
        {
            btUpgrade.gameObject.SetActive(false);
            DalneroClass_GameData_.setMotoLevel(DalneroClass_WholeData.CurPlayerMotoId, DalneroClass_WholeData.MotoMax_Lv);
        }


        if (AllAcc[DalneroClass_WholeData.CurPlayerMotoId] == 0)
        {
            this.accLable.text = "Level" + Convert.ToString(1);
        }
        else
            this.accLable.text = "Level" + Convert.ToString(AllAcc[DalneroClass_WholeData.CurPlayerMotoId]);
        
        rightAcc.text = nextCurValue_2.ToString("0.00") +"s";
    }

    private void refreshMotoAttribute_Break()
    {
        #region if
        if (!DalneroClass_GameData_.isMotoBuy[DalneroClass_WholeData.CurPlayerMotoId])
        {
            progressBarSpeedLevelUp.gameObject.SetActiveRecursively(false);
            progressBarBrakeDisLevelUp.gameObject.SetActiveRecursively(false);
            progressBarSpeedTimeLevelUp.gameObject.SetActiveRecursively(false);
        }
        else
        {
            progressBarBrakeDisLevelUp.gameObject.SetActiveRecursively(true);
        }
        #endregion


        float baseValue_3 = DalneroClass_MotoData.GetBase_Value(DalneroClass_WholeData.CurPlayerMotoId, 3);

        // Same level rule; values print as 100 minus the raw value with one decimal, and the next
        // one with an "m" suffix, so raw 35 shows "65.0".
        float curValue_3 = DalneroClass_MotoData.GetCurMotoValue(DalneroClass_WholeData.CurPlayerMotoId, 3, AllBreak[DalneroClass_WholeData.CurPlayerMotoId] == 0 ? 1 : AllBreak[DalneroClass_WholeData.CurPlayerMotoId]);
        float nextCurValue_3 = DalneroClass_MotoData.GetCurMotoValue(DalneroClass_WholeData.CurPlayerMotoId, 3, AllBreak[DalneroClass_WholeData.CurPlayerMotoId] == 0 ? 2 : AllBreak[DalneroClass_WholeData.CurPlayerMotoId] + 1);
        float maxValue_3 = DalneroClass_MotoData.getMaxValue(9, 3);

        float curRate_3 = (baseValue_3 - curValue_3 + maxValue_3) / baseValue_3;

        BreakSlider.value = curRate_3;

        BreakLable.text = (100 - curValue_3).ToString("0.0");
        if (AllBreak[DalneroClass_WholeData.CurPlayerMotoId] == DalneroClass_WholeData.MotoMax_Lv)
        {
            motoUpgradeBreakCostTXT.text = "MAX";
            motoUpgradeBreakCostTXT.parent.transform.FindChild("goldPic").gameObject.SetActive(false);
            rightBreak.gameObject.SetActive(false);
        }
        else
        {
            motoUpgradeBreakCostTXT.text = motoUpgradeBreakCost.ToString();
        }
        if (AllSpeed[DalneroClass_WholeData.CurPlayerMotoId] == DalneroClass_WholeData.MotoMax_Lv && AllAcc[DalneroClass_WholeData.CurPlayerMotoId] == DalneroClass_WholeData.MotoMax_Lv && AllBreak[DalneroClass_WholeData.CurPlayerMotoId] == DalneroClass_WholeData.MotoMax_Lv)
        {
            btUpgrade.gameObject.SetActive(false);
            DalneroClass_GameData_.setMotoLevel(DalneroClass_WholeData.CurPlayerMotoId, DalneroClass_WholeData.MotoMax_Lv);
        }


        if (AllBreak[DalneroClass_WholeData.CurPlayerMotoId] == 0)
        {
            this.breakLable.text = "Level" + Convert.ToString(1);
        }
        else
            this.breakLable.text = "Level" + Convert.ToString(AllBreak[DalneroClass_WholeData.CurPlayerMotoId]);
        rightBreak.text= (100 - nextCurValue_3).ToString("0.0")+"m";
    }

    private void refreshUI()
    {
        // Name and badge are indexed by CurPlayerMotoId, so it must already hold the bike being
        // shown.
        motoName.text = motoNameStr[DalneroClass_WholeData.CurPlayerMotoId];
        motoStarStrPic.spriteName = motoStarStr[DalneroClass_WholeData.CurPlayerMotoId];
        

        hintUnlockQuick.SetActiveRecursively(false);

        // PaintAndUpgrad is hidden first and re-shown only for an owned bike whose per-stat panel
        // is closed.
        PaintAndUpgrad.SetActive(false);
        if (DalneroClass_GameData_.isMotoBuy[DalneroClass_WholeData.CurPlayerMotoId])
        {
            hintUpgradePrevious.SetActiveRecursively(false);
            unlockObj.SetActiveRecursively(false);
            motoBack.SetActiveRecursively(true);

            btBuy.gameObject.SetActiveRecursively(false);


            if (UpgradeOneByOne.activeSelf)
            {
                btStart.gameObject.SetActiveRecursively(false);
                PaintAndUpgrad.SetActive(false);
            }
            else
            {
                btStart.gameObject.SetActiveRecursively(true);
                PaintAndUpgrad.SetActive(true);
            }

            // A bike at the cap loses the whole-bike upgrade, Finish and timer; the per-stat
            // buttons stay.
            if (DalneroClass_GameData_.motoLevel[DalneroClass_WholeData.CurPlayerMotoId] >= DalneroClass_WholeData.MotoMax_Lv)
            {

                btUpgrade.gameObject.SetActiveRecursively(false);
                btFinish.gameObject.SetActiveRecursively(false);
                upgradeTime.gameObject.SetActiveRecursively(false);

                btUpgradeSpeed.gameObject.SetActive(true);
                btUpgradeAcc.gameObject.SetActive(true);
                btUpgradeBreak.gameObject.SetActive(true);
            }
            else
            {
                // With an upgrade pending, the timer and Finish button replace the upgrade button.
                if (DalneroClass_GameData_.isMotoUpgrade[DalneroClass_WholeData.CurPlayerMotoId])
                {

                    btUpgrade.gameObject.SetActiveRecursively(false);
                    upgradeTime.gameObject.SetActiveRecursively(true);
                    btFinish.gameObject.SetActiveRecursively(true);

                    btUpgradeSpeed.gameObject.SetActive(true);
                    btUpgradeAcc.gameObject.SetActive(true);
                    btUpgradeBreak.gameObject.SetActive(true);
                }
                else
                {

                    btUpgrade.gameObject.SetActiveRecursively(true);
                    upgradeTime.gameObject.SetActiveRecursively(false);
                    btFinish.gameObject.SetActiveRecursively(false);

              
                    // The gold price shown is the raw price divided by 100 with integer division:
                    // 5000 and 5050 both show 50. upgrade charges the same quotient, so this must
                    // run for the current bike before its upgrade button is pressed.
                    motoUpgradeCost = DalneroClass_MotoData.GetUpGrade_Price(DalneroClass_WholeData.CurPlayerMotoId, DalneroClass_WholeData.MotoMax_Lv);
                    motoUpgradeCostTXT.text = (motoUpgradeCost / 100).ToString();

                    btUpgradeSpeed.gameObject.SetActive(true);
                    btUpgradeAcc.gameObject.SetActive(true);
                    btUpgradeBreak.gameObject.SetActive(true);
                }
            }


            // Start is enabled only when the selected paint is owned.
            if (DalneroClass_GameData_.isMotoColorBuy[DalneroClass_WholeData.CurCorlourIndex])
            {
                btStart.isEnabled = true;
            }
            else
            {
                btStart.isEnabled = false;
            }

        }
        else
        {

            // For a locked bike, any running lock animation is stopped and both pieces get back
            // their position, rotation and alpha, because an earlier unlock animation may have
            // moved them.
            if (unlock1.animation.isPlaying)
            {
                unlock1.animation.Stop();
            }

            if (unlock2.animation.isPlaying)
            {
                unlock2.animation.Stop();
            }

            unlockObj.SetActiveRecursively(true);

            unlock1.transform.localPosition = lock1OriginPos;
            unlock2.transform.localPosition = lock2OriginPos;

            unlock1.transform.localEulerAngles = Vector3.zero;
            unlock2.transform.localEulerAngles = Vector3.zero;

            unlock1Sprite.alpha = 1.0f;
            unlock2Sprite.alpha = 1.0f;

            motoBack.SetActiveRecursively(false);
            unlockGlare.gameObject.SetActiveRecursively(false);

            // Caches the money price that buyMoto checks and deducts.
            motoBuyCost = motoValue[DalneroClass_WholeData.CurPlayerMotoId];

            btStart.gameObject.SetActiveRecursively(false);
            btUpgrade.gameObject.SetActiveRecursively(false);
            btFinish.gameObject.SetActiveRecursively(false);

            btUpgradeSpeed.gameObject.SetActive(true);
            btUpgradeAcc.gameObject.SetActive(true);
            btUpgradeBreak.gameObject.SetActive(true);
            btBuy.gameObject.SetActiveRecursively(true);
            motoBuyValue.text = motoBuyCost.ToString();

            showLevels.SetActiveRecursively(false);

            upgradeTime.gameObject.SetActiveRecursively(false);

            //show hintUpgradePrevious and disable btBuy
            if ((DalneroClass_WholeData.CurPlayerMotoId > 0)
                && (DalneroClass_GameData_.motoLevel[DalneroClass_WholeData.CurPlayerMotoId - 1] < DalneroClass_WholeData.MotoMax_Lv))
            {
                hintUpgradePrevious.SetActiveRecursively(true);
                btBuy.isEnabled = false;
            }
            else
            {
                hintUpgradePrevious.SetActiveRecursively(false);
                btBuy.isEnabled = true;
            }
        }
    }

    private void refreshSpeed()
    {
        // Recomputes the money price of the next speed level. The price is looked up only when the
        // bike is owned, speed is below the cap and no upgrade is flagged; the button is made
        // active in each branch.
        hintUnlockQuick.SetActiveRecursively(false);

        if (DalneroClass_GameData_.isMotoBuy[DalneroClass_WholeData.CurPlayerMotoId])
        {
            hintUpgradePrevious.SetActiveRecursively(false);
            unlockObj.SetActiveRecursively(false);
            motoBack.SetActiveRecursively(true);

            if (AllSpeed[DalneroClass_WholeData.CurPlayerMotoId] >= DalneroClass_WholeData.MotoMax_Lv)
            {
                btUpgradeSpeed.gameObject.SetActive(true);
            }
            else
            {
                if (DalneroClass_GameData_.isMotoUpgrade[DalneroClass_WholeData.CurPlayerMotoId])
                {
                    btUpgradeSpeed.gameObject.SetActive(true);
                }
                else
                {
                    // A stored 0 is priced at level 2, any other level at that level plus one, so
                    // stored 3 asks for the price of level 4; this matches the next level that
                    // refreshMotoAttribute_Speed displays.
                    motoUpgradeSpeedCost = DalneroClass_MotoData.GetUpGrade_Price(DalneroClass_WholeData.CurPlayerMotoId,AllSpeed[DalneroClass_WholeData.CurPlayerMotoId] == 0 ? AllSpeed[DalneroClass_WholeData.CurPlayerMotoId] + 2 : AllSpeed[DalneroClass_WholeData.CurPlayerMotoId] + 1);
                    motoUpgradeSpeedCostTXT.text = motoUpgradeSpeedCost.ToString();

                    btUpgradeSpeed.gameObject.SetActive(true);
                }
            }
        }
        else
        {
            btUpgradeSpeed.gameObject.SetActive(true);
        }
    }
    private void refreshAcc()
    {
        // Same logic as refreshSpeed for acceleration, keyed on AllAcc and filling
        // motoUpgradeAccCost.
        hintUnlockQuick.SetActiveRecursively(false);

        if (DalneroClass_GameData_.isMotoBuy[DalneroClass_WholeData.CurPlayerMotoId])
        {
            hintUpgradePrevious.SetActiveRecursively(false);
            unlockObj.SetActiveRecursively(false);
            motoBack.SetActiveRecursively(true);

            if (AllAcc[DalneroClass_WholeData.CurPlayerMotoId] >= DalneroClass_WholeData.MotoMax_Lv)
            {
                btUpgradeAcc.gameObject.SetActive(true);
            }
            else
            {
                if (DalneroClass_GameData_.isMotoUpgrade[DalneroClass_WholeData.CurPlayerMotoId])
                {
                    btUpgradeAcc.gameObject.SetActive(true);
                }
                else
                {
                    motoUpgradeAccCost = DalneroClass_MotoData.GetUpGrade_Price(DalneroClass_WholeData.CurPlayerMotoId, AllAcc[DalneroClass_WholeData.CurPlayerMotoId] == 0 ? AllAcc[DalneroClass_WholeData.CurPlayerMotoId] + 2 : AllAcc[DalneroClass_WholeData.CurPlayerMotoId] + 1);
                    motoUpgradeAccCostTXT.text = motoUpgradeAccCost.ToString();

                    btUpgradeAcc.gameObject.SetActive(true);
                }
            }
        }
        else
        {
            btUpgradeAcc.gameObject.SetActive(true);
        }
    }
    private void refreshBreak()
    {
        // Same logic for braking, keyed on AllBreak and filling motoUpgradeBreakCost.
        hintUnlockQuick.SetActiveRecursively(false);

        if (DalneroClass_GameData_.isMotoBuy[DalneroClass_WholeData.CurPlayerMotoId])
        {
            hintUpgradePrevious.SetActiveRecursively(false);
            unlockObj.SetActiveRecursively(false);
            motoBack.SetActiveRecursively(true);

   
            if (AllBreak[DalneroClass_WholeData.CurPlayerMotoId] >= DalneroClass_WholeData.MotoMax_Lv)
            {
                btUpgradeBreak.gameObject.SetActive(true);
            }
            else
            {
                if (DalneroClass_GameData_.isMotoUpgrade[DalneroClass_WholeData.CurPlayerMotoId])
                {
                    btUpgradeBreak.gameObject.SetActive(true);
                }
                else
                {
                    motoUpgradeBreakCost = DalneroClass_MotoData.GetUpGrade_Price(DalneroClass_WholeData.CurPlayerMotoId, AllBreak[DalneroClass_WholeData.CurPlayerMotoId] == 0 ? AllBreak[DalneroClass_WholeData.CurPlayerMotoId] + 2 : AllBreak[DalneroClass_WholeData.CurPlayerMotoId] + 1);
                    motoUpgradeBreakCostTXT.text = motoUpgradeBreakCost.ToString();

                    btUpgradeBreak.gameObject.SetActive(true);
                }
            }
        }
        else
        {
            btUpgradeBreak.gameObject.SetActive(true);
        }
    }

    public void show(){

        // Re-parents under the main menu controller; assigning transform.parent keeps the world
        // transform, so normaliseScale then resets local scales to 1.
        transform.parent = DalneroClass_ControlInMainMenu.instance.transform;

        normaliseScale();

        DalneroClass_GameData_.setCurrentPlayerMotoID(DalneroClass_GameData_.currentPlayerMoto);

        // Loads the bike's saved paint before showing the model, so refreshCurrentColor paints it
        // correctly.
        DalneroClass_WholeData.CurCorlourIndex = DalneroClass_GameData_.motoColorIndex[DalneroClass_WholeData.CurPlayerMotoId];
        DalneroClass_MotoShowManager.instance.showMoto(DalneroClass_WholeData.CurPlayerMotoId);
        refreshCurrentColor();
        // Places the highlight straight on the shadow with no glide, leaving isChangingMoto
        // untouched.
        highLight.transform.position = shadow[DalneroClass_WholeData.CurPlayerMotoId].position;

        // refreshUI, which runs after this, caches the buy or upgrade price for this bike.
        refreshMotoAttribute();

        refreshArrowUI();
        refreshUI(); 

        // Only the first unfinished tutorial step among 2, 4, 5 and 6 gives a hint when the menu
        // opens.
        if(!DalneroClass_GameData_.hasPassTutorial[2])
        {
            DalneroClass_TurtorialController.instance.onHintStart();
        }
        else if(!DalneroClass_GameData_.hasPassTutorial[4])
        {
            DalneroClass_TurtorialController.instance.onHintUpgrade();
        }
        else if(!DalneroClass_GameData_.hasPassTutorial[5])
        {
            hintNextMoto();
        }
        else if(!DalneroClass_GameData_.hasPassTutorial[6])
        {
            hintBuySecondMoto();
        }
        btfreegold.gameObject.SetActive(true);
    }

    private void FreeGoldEvent(GameObject btn)
    {
        // Starts the reward flow through DalneroClass_Terrace; this method grants nothing itself.
        DalneroClass_AudioManager.instance.play(AudioType.Button_Press);
        DalneroClass_Terrace.PlayinternalPlayReward();
    }

    private void WatchVideoSuccess()
    {
        // The video reward grants 100 gold and 10000 money. Both are written to storage through
        // their setters and the public menu counters are refreshed, but saveData is not called
        // here. The reward notice then shows until its OK.
        DalneroClass_GameData_.currentGold += 100;
        DalneroClass_GameData_.currentMoney += 10000;
        DalneroClass_GameData_.setMoney(DalneroClass_GameData_.currentMoney);
        DalneroClass_GameData_.setGold(DalneroClass_GameData_.currentGold);
        if (DalneroClass_PublicMenu.instance != null)
        {
            DalneroClass_PublicMenu.instance.refreshMoneyAndGold();
        }
        DalneroClass_ControlInMainMenu.instance.isShowVideoReward = true;
        DalneroClass_MainMenuManagerMenu.instance.showPopWindow();
    }

    private void startGame(GameObject obj)
    {
        DalneroClass_AudioManager.instance.play(AudioType.Button_Press);

        // Saves the browsed bike id and flushes data before the scene changes, so the choice is
        // stored when "Racing" loads.
        DalneroClass_GameData_.setCurrentPlayerMotoID(DalneroClass_WholeData.CurPlayerMotoId);
        DalneroClass_GameData_.saveData();
        DalneroClass_TurtorialController.instance.onButtonClick();
        DalneroClass_Loading.loadLevel("Racing");


    }
    
    private bool isBuyMoto = false;

    void Update()
    {
        if (isBuyMoto)
        {
            // The glare grows by deltaTime times the speed; with speed 1 at 60 frames per second
            // it reaches 1 after about 60 frames.
            unlockGlare.fillAmount += Time.deltaTime * unlockFillAmountChangeSpeed;

            if (unlockGlare.fillAmount >= 1.0f)
            {
                // Clearing the flag first makes the lock animations and the completeBuy call
                // happen once per purchase.
                isBuyMoto = false;

                // Clips are played by name, so "lock1Move" and "lock2Move" must exist on the lock
                // pieces' Animation components.
                unlock1.animation.Play("lock1Move");
                unlock2.animation.Play("lock2Move");

                // completeBuy runs 0.5 seconds later, giving the lock animations time before input
                // returns.
                Invoke("completeBuy", 0.5f);
            }
        }
        //perform this when changing
        if (isChangingMoto)
        {
            // Vector3.Lerp clamps t to 0..1, so a last step past 1 still lands exactly on
            // targetPos before the flag clears.
            t += highLightMoveSpeed * Time.deltaTime;
            highLight.position = Vector3.Lerp(fromPos, targetPos, t);

            if (t >=1)
            {
                isChangingMoto = false;
            }
        }
    }

    private void upgrade(GameObject obj)
    {
        DalneroClass_AudioManager.instance.play(AudioType.Button_Press);
        DalneroClass_TurtorialController.instance.onButtonClick();
        // Whole-bike upgrade, paid in gold as motoUpgradeCost / 100 cached by refreshUI; nothing
        // happens once the bike is at the cap.
        if (DalneroClass_GameData_.motoLevel[DalneroClass_WholeData.CurPlayerMotoId] < DalneroClass_WholeData.MotoMax_Lv)
        {
            if (DalneroClass_GameData_.currentGold >= motoUpgradeCost / 100)
            {
                DalneroClass_GameData_.currentGold -= motoUpgradeCost / 100;
                DalneroClass_GameData_.setGold(DalneroClass_GameData_.currentGold);
                
                DalneroClass_GameData_.isMotoUpgrade[DalneroClass_WholeData.CurPlayerMotoId] = true;
                DalneroClass_GameData_.setIsMotoUpgrade(DalneroClass_WholeData.CurPlayerMotoId, DalneroClass_GameData_.isMotoUpgrade[DalneroClass_WholeData.CurPlayerMotoId]);
                // Records a start time from DalneroClass_Timer along with the pending flag, then
                // finishUpgrade below completes the upgrade at once and clears the flag again.
                DalneroClass_GameData_.startUpgradeTime[DalneroClass_WholeData.CurPlayerMotoId] = DalneroClass_Timer.instance.StartCountTime();
                DalneroClass_GameData_.setStartUpgradeTime(DalneroClass_WholeData.CurPlayerMotoId, DalneroClass_GameData_.startUpgradeTime[DalneroClass_WholeData.CurPlayerMotoId]);

                // Counts as 15 upgrades. The tier for achievement 1 is 0 from 5, 1 from 10, 2 from
                // 20, 3 from 40 and 4 from 50, so a count of 25 gives 2.
                DalneroClass_GameData_.setUpgradeNum(DalneroClass_GameData_.upgradeNum+15);
                if (DalneroClass_GameData_.upgradeNum>=50)
                    DalneroClass_GameData_.canGetAchievementIndex[1] = 4;
                else if (DalneroClass_GameData_.upgradeNum >=40)
                    DalneroClass_GameData_.canGetAchievementIndex[1] = 3;
                else if (DalneroClass_GameData_.upgradeNum >=20)
                    DalneroClass_GameData_.canGetAchievementIndex[1] = 2;
                else if (DalneroClass_GameData_.upgradeNum >=10)
                    DalneroClass_GameData_.canGetAchievementIndex[1] = 1;
                else if (DalneroClass_GameData_.upgradeNum >=5)
                    DalneroClass_GameData_.canGetAchievementIndex[1] = 0;
                DalneroClass_GameData_.setCanGetAchievementIndex(1, DalneroClass_GameData_.canGetAchievementIndex[1]);

                DalneroClass_GameData_.saveData();

                refreshMotoAttribute();

                finishUpgrade();
                // Once finishUpgrade has maxed all three stats, the per-stat panels are redrawn so
                // they show "MAX" and the upgrade button is removed.
                refreshMotoAttribute_Speed();
                refreshMotoAttribute_Acceleration();
                refreshMotoAttribute_Break();
            }
            else
            {
                DalneroClass_HandelSDK.showToast("Gold is not enough!");
            }
        }
    }


    private void upgradeSpeed(GameObject obj)
    {
        DalneroClass_AudioManager.instance.play(AudioType.Button_Press);
        DalneroClass_TurtorialController.instance.onButtonClick();

        // Raises speed one level for money; motoUpgradeSpeedCost must already have been computed
        // by refreshSpeed, which ShowUpgradeUI and finishUpgradeSpeed call.
        if (AllSpeed[DalneroClass_WholeData.CurPlayerMotoId] < DalneroClass_WholeData.MotoMax_Lv)
        {
            if (DalneroClass_GameData_.currentMoney >= motoUpgradeSpeedCost)
            {
                DalneroClass_GameData_.currentMoney -= motoUpgradeSpeedCost;
                DalneroClass_GameData_.setMoney(DalneroClass_GameData_.currentMoney);

                DalneroClass_GameData_.isMotoUpgrade[DalneroClass_WholeData.CurPlayerMotoId] = true;
                DalneroClass_GameData_.setIsMotoUpgrade(DalneroClass_WholeData.CurPlayerMotoId, DalneroClass_GameData_.isMotoUpgrade[DalneroClass_WholeData.CurPlayerMotoId]);

                // Counts as one upgrade, with the same achievement 1 tiers as upgrade.
                ++DalneroClass_GameData_.upgradeNum;
                DalneroClass_GameData_.setUpgradeNum(DalneroClass_GameData_.upgradeNum);
                if (DalneroClass_GameData_.upgradeNum >= 50)
                    DalneroClass_GameData_.canGetAchievementIndex[1] = 4;
                else if (DalneroClass_GameData_.upgradeNum >= 40)
                    DalneroClass_GameData_.canGetAchievementIndex[1] = 3;
                else if (DalneroClass_GameData_.upgradeNum >= 20)
                    DalneroClass_GameData_.canGetAchievementIndex[1] = 2;
                else if (DalneroClass_GameData_.upgradeNum >= 10)
                    DalneroClass_GameData_.canGetAchievementIndex[1] = 1;
                else if (DalneroClass_GameData_.upgradeNum >= 5)
                    DalneroClass_GameData_.canGetAchievementIndex[1] = 0;
                DalneroClass_GameData_.setCanGetAchievementIndex(1, DalneroClass_GameData_.canGetAchievementIndex[1]);
                DalneroClass_GameData_.saveData();

                // Applies the new level, clears the pending flag and redraws the panel and the
                // next price.
                finishUpgradeSpeed();
            }
            else
            {
                DalneroClass_HandelSDK.showToast("Money is not enough!");
            }
        }
    }


    private void upgradeAcceleration(GameObject obj)
    {
        DalneroClass_AudioManager.instance.play(AudioType.Button_Press);
        DalneroClass_TurtorialController.instance.onButtonClick();
        // Same flow as upgradeSpeed for acceleration, except that it also records a start time
        // through DalneroClass_Timer.
        if (AllAcc[DalneroClass_WholeData.CurPlayerMotoId] < DalneroClass_WholeData.MotoMax_Lv)
        {
            if (DalneroClass_GameData_.currentMoney >= motoUpgradeAccCost)
            {
                DalneroClass_GameData_.currentMoney -= motoUpgradeAccCost;
                DalneroClass_GameData_.setMoney(DalneroClass_GameData_.currentMoney);

                DalneroClass_GameData_.isMotoUpgrade[DalneroClass_WholeData.CurPlayerMotoId] = true;
                DalneroClass_GameData_.setIsMotoUpgrade(DalneroClass_WholeData.CurPlayerMotoId, DalneroClass_GameData_.isMotoUpgrade[DalneroClass_WholeData.CurPlayerMotoId]);
                DalneroClass_GameData_.startUpgradeTime[DalneroClass_WholeData.CurPlayerMotoId] = DalneroClass_Timer.instance.StartCountTime();
                DalneroClass_GameData_.setStartUpgradeTime(DalneroClass_WholeData.CurPlayerMotoId, DalneroClass_GameData_.startUpgradeTime[DalneroClass_WholeData.CurPlayerMotoId]);

                ++DalneroClass_GameData_.upgradeNum;
                DalneroClass_GameData_.setUpgradeNum(DalneroClass_GameData_.upgradeNum);
                if (DalneroClass_GameData_.upgradeNum >= 50)
                    DalneroClass_GameData_.canGetAchievementIndex[1] = 4;
                else if (DalneroClass_GameData_.upgradeNum >= 40)
                    DalneroClass_GameData_.canGetAchievementIndex[1] = 3;
                else if (DalneroClass_GameData_.upgradeNum >= 20)
                    DalneroClass_GameData_.canGetAchievementIndex[1] = 2;
                else if (DalneroClass_GameData_.upgradeNum >= 10)
                    DalneroClass_GameData_.canGetAchievementIndex[1] = 1;
                else if (DalneroClass_GameData_.upgradeNum >= 5)
                    DalneroClass_GameData_.canGetAchievementIndex[1] = 0;
                DalneroClass_GameData_.setCanGetAchievementIndex(1, DalneroClass_GameData_.canGetAchievementIndex[1]);
                DalneroClass_GameData_.saveData();

                // The panel is redrawn here with the old level, then again inside
                // finishUpgradeAcceleration after the level rises.
                refreshMotoAttribute_Acceleration();

                finishUpgradeAcceleration();
            }
            else
            {
                DalneroClass_HandelSDK.showToast("Money is not enough!");
            }
        }
    }

    private void upgradeBreak(GameObject obj)
    {
        DalneroClass_AudioManager.instance.play(AudioType.Button_Press);
        DalneroClass_TurtorialController.instance.onButtonClick();
        // Same flow for braking, paid with motoUpgradeBreakCost from refreshBreak and also
        // recording a start time.
        if (AllBreak[DalneroClass_WholeData.CurPlayerMotoId] < DalneroClass_WholeData.MotoMax_Lv)
        {
            if (DalneroClass_GameData_.currentMoney >= motoUpgradeBreakCost)
            {
                DalneroClass_GameData_.currentMoney -= motoUpgradeBreakCost;
                DalneroClass_GameData_.setMoney(DalneroClass_GameData_.currentMoney);

                DalneroClass_GameData_.isMotoUpgrade[DalneroClass_WholeData.CurPlayerMotoId] = true;
                DalneroClass_GameData_.setIsMotoUpgrade(DalneroClass_WholeData.CurPlayerMotoId, DalneroClass_GameData_.isMotoUpgrade[DalneroClass_WholeData.CurPlayerMotoId]);
                DalneroClass_GameData_.startUpgradeTime[DalneroClass_WholeData.CurPlayerMotoId] = DalneroClass_Timer.instance.StartCountTime();
                DalneroClass_GameData_.setStartUpgradeTime(DalneroClass_WholeData.CurPlayerMotoId, DalneroClass_GameData_.startUpgradeTime[DalneroClass_WholeData.CurPlayerMotoId]);

                ++DalneroClass_GameData_.upgradeNum;
                DalneroClass_GameData_.setUpgradeNum(DalneroClass_GameData_.upgradeNum);

                if (DalneroClass_GameData_.upgradeNum >= 50)
                    DalneroClass_GameData_.canGetAchievementIndex[1] = 4;
                else if (DalneroClass_GameData_.upgradeNum >= 40)
                    DalneroClass_GameData_.canGetAchievementIndex[1] = 3;
                else if (DalneroClass_GameData_.upgradeNum >= 20)
                    DalneroClass_GameData_.canGetAchievementIndex[1] = 2;
                else if (DalneroClass_GameData_.upgradeNum >= 10)
                    DalneroClass_GameData_.canGetAchievementIndex[1] = 1;
                else if (DalneroClass_GameData_.upgradeNum >= 5)
                    DalneroClass_GameData_.canGetAchievementIndex[1] = 0;
                DalneroClass_GameData_.setCanGetAchievementIndex(1, DalneroClass_GameData_.canGetAchievementIndex[1]);
                DalneroClass_GameData_.saveData();

                // As with acceleration, this draws the old level; finishUpgradeBreak redraws after
                // raising it.
                refreshMotoAttribute_Break();

                finishUpgradeBreak();
            }
            else
            {
                DalneroClass_HandelSDK.showToast("Money is not enough!");
            }
        }
    }
    private void ShowPaintingUI(GameObject obj)
    {
       
    }

    private void ShowUpgradeUI(GameObject obj)
    {
        // Prices are computed first, so the attribute methods below write current prices into the
        // labels.
        DalneroClass_TurtorialController.instance.onButtonClick();
        refreshSpeed();
        refreshAcc();
        refreshBreak();
        
       
        // Start, the arrows and zi_kuang are hidden while the per-stat panel is open;
        // ShowPaintAndUpgrad restores them.
        btStart.gameObject.SetActive(false);
        btNext.gameObject.SetActive(false);
        btPrevious.gameObject.SetActive(false);
        zi_kuang.SetActive(false);
        
        PaintAndUpgrad.SetActive(false);

        UpgradeOneByOne.SetActiveRecursively(true);

        // A bike already at the cap has no whole-bike upgrade to offer.
        if (DalneroClass_GameData_.motoLevel[DalneroClass_WholeData.CurPlayerMotoId] == DalneroClass_WholeData.MotoMax_Lv)
        {
            btUpgrade.gameObject.SetActive(false);
        }


        refreshMotoAttribute_Speed();
        refreshMotoAttribute_Acceleration();
        refreshMotoAttribute_Break();
    }
    public void ShowPaintAndUpgrad()
    {

        // Returns from a sub-panel: restores Start and the arrows for the current index, and
        // closes the per-stat and painting panels if they are open. With UpgradeOneByOne closed, a
        // later refreshUI shows PaintAndUpgrad again.
        btStart.gameObject.SetActiveRecursively(true);

        refreshArrowUI();
        zi_kuang.SetActive(true);
        PaintAndUpgrad.SetActive(true);
        if (UpgradeOneByOne.activeSelf)
        {
            UpgradeOneByOne.SetActive(false);
        }
        if (Painting.activeSelf)
        {
            Painting.SetActive(false);
        }

    }

   public void Injectedmethoed()
    {
        // Gets a handle to a Java class by name through Unity's Android bridge and calls one of
        // its static methods with no arguments; the bridge works only in Android builds.
        AndroidJavaObject RewardVideoObj = new AndroidJavaClass("com.was.m.RewardManager");

        RewardVideoObj.CallStatic("sa10");
    }
}
