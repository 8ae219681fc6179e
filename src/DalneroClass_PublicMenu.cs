/*
 * Drives the shared header. Awake wires its four buttons, and show places the header under the
 * main-menu controller, then refreshes the state icon, the achievement hint and the currency
 * labels. back decides where to go by checking overlay flags (gold store, money store,
 * achievements) before the game state, so a press first closes an open overlay.
 * DalneroClass_PopWindowMenu calls dalneroFunc_AddControl when it closes a prompt, and calls
 * refreshMoneyAndGold as well when it closes a reward notice.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Serialization;

/// <summary>
/// Top bar with currency, state icon, achievement hint and back button; every screen reads its
/// state from DalneroClass_ControlInMainMenu.
/// </summary>
public class DalneroClass_PublicMenu : MonoBehaviour
{
    [FormerlySerializedAs("btAchievement")]
    public UIButton dalneroVib_AchieveBtn;
    [FormerlySerializedAs("btBack")]
    public UIButton dalneroVib_BackBtn;
    [FormerlySerializedAs("btGold")]
    public UIButton dalneroVib_GoldBtn;
    [FormerlySerializedAs("btMoney")]
    public UIButton dalneroVib_MoneyButton;
    [FormerlySerializedAs("uiStateIcon")]
    public GameObject dalneroVib_StateSpriteObj;
    [FormerlySerializedAs("careerIcon")]
    public GameObject dalneroVib_careerPic;
    [FormerlySerializedAs("quickGameIcon")]
    public GameObject dalneroVib_quickGamePic;
    [FormerlySerializedAs("selectMotoIcon")]
    public GameObject dalneroVib_selectMotoPic;
    [FormerlySerializedAs("storeIcon")]
    public GameObject dalneroVib_storeSprite;
    [FormerlySerializedAs("achievementIcon")]
    public GameObject dalneroVib_achievePic;
    [FormerlySerializedAs("moneyValue")]
    public UILabel dalneroVib_moneyText;
    [FormerlySerializedAs("goldValue")]
    public UILabel dalneroVib_goldText;
    #region  instance
    /// <summary>
    /// Null while no header exists, and other menus check it before calling in.
    /// </summary>
    public static DalneroClass_PublicMenu instance;
    #endregion
    [FormerlySerializedAs("achievementHint")]
    public GameObject dalneroVib_achieveHint;
    [FormerlySerializedAs("moneyplus")]
    public GameObject dalneroVib_Moneyplus;
    [FormerlySerializedAs("goldplus")]
    public GameObject dalneroVib_Goldplus;
    void dalneroFunc_PressaChieveBtn(GameObject obj)
    {
        DalneroClass_AudioManager.instance.play(AudioType.Button_Press);
        DalneroClass_MainMenuManagerMenu.instance.dalneroFunc_showAchieve();
    }
    void Awake()
    {
        instance = this;
        UIEventListener.Get(dalneroVib_AchieveBtn.gameObject).onClick = dalneroFunc_PressaChieveBtn;
        UIEventListener.Get(dalneroVib_BackBtn.gameObject).onClick = back;
        UIEventListener.Get(dalneroVib_GoldBtn.gameObject).onClick = buyGold;
        UIEventListener.Get(dalneroVib_MoneyButton.gameObject).onClick = buyMoney;
    }

    void back(GameObject obj)
    {
        DalneroClass_AudioManager.instance.play(AudioType.Button_Press);
        // Checked in priority order. Each overlay branch reapplies the stored state with false and
        // then clears its flag.
        if (DalneroClass_ControlInMainMenu.instance.isDisplayGold)
        {
            DalneroClass_MainMenuManagerMenu.instance.setState(DalneroClass_WholeData.GameState_, false);
            DalneroClass_ControlInMainMenu.instance.isDisplayGold = false;
        }
        else if (DalneroClass_ControlInMainMenu.instance.isDisplayMoney)
        {
            DalneroClass_MainMenuManagerMenu.instance.setState(DalneroClass_WholeData.GameState_, false);
            DalneroClass_ControlInMainMenu.instance.isDisplayMoney = false;
        }
        else if (DalneroClass_ControlInMainMenu.instance.isShowAchieveObj)
        {
            DalneroClass_MainMenuManagerMenu.instance.setState(DalneroClass_WholeData.GameState_, false);
            DalneroClass_ControlInMainMenu.instance.isShowAchieveObj = false;
        }
        else if (DalneroClass_WholeData.GameState_ == GameState.QuickStart)
        {
            // QuickStart and CareerUI both return to HomePage. In any state not handled here, the
            // press only plays the sound.
            DalneroClass_MainMenuManagerMenu.instance.setState(GameState.HomePage);
        }
        else if (DalneroClass_WholeData.GameState_ == GameState.CareerUI)
        {
            DalneroClass_MainMenuManagerMenu.instance.setState(GameState.HomePage);
        }
		else if(DalneroClass_WholeData.GameState_ == GameState.SelectMoto)
		{
            // From the upgrade or painting panel, back goes to ShowPaintAndUpgrad. Only when
            // neither panel is active does it destroy the displayed motorcycle and switch to
            // CareerUI.
            if (DalneroClass_SelectMotoMenu.instance.UpgradeOneByOne.activeSelf)
            {
                DalneroClass_SelectMotoMenu.instance.ShowPaintAndUpgrad();
            }
            else if (DalneroClass_SelectMotoMenu.instance.Painting.activeSelf)
            {
                DalneroClass_SelectMotoMenu.instance.ShowPaintAndUpgrad();
            }
            else
            {
                // The shown model is destroyed before the state change.
                Destroy(DalneroClass_MotoShowManager.instance.CurrentMoto);
				DalneroClass_MainMenuManagerMenu.instance.setState(GameState.CareerUI);
            }
        }
    }


    void buyGold(GameObject obj)
    {
        DalneroClass_AudioManager.instance.play(AudioType.Button_Press);

        // Both currency buttons open their store directly, whatever the current state or overlay.
        DalneroClass_MainMenuManagerMenu.instance.dalneroFunc_showGoldMenu();
    }

    void buyMoney(GameObject obj)
    {
        DalneroClass_AudioManager.instance.play(AudioType.Button_Press);

        DalneroClass_MainMenuManagerMenu.instance.dalneroFunc_showMoneyMenu();
    }

    /// <summary>
    /// Disables all four buttons while a pop-up is up; dalneroFunc_AddControl is its counterpart.
    /// </summary>
    public void dalneroFunc_RemoveControl()
    {
        dalneroVib_AchieveBtn.isEnabled = false;
        dalneroVib_BackBtn.isEnabled = false;
        dalneroVib_GoldBtn.isEnabled = false;
        dalneroVib_MoneyButton.isEnabled = false;
    }

    public void dalneroFunc_AddControl()
    {
        // Counterpart of dalneroFunc_RemoveControl; it sets the same four buttons back to enabled.
        dalneroVib_AchieveBtn.isEnabled = true;
        dalneroVib_BackBtn.isEnabled = true;
        dalneroVib_GoldBtn.isEnabled = true;
        dalneroVib_MoneyButton.isEnabled = true;
    }

    public void hide()
    {
        Destroy(gameObject);
    }
    void normaliseScale()
    {
        foreach (Transform child in transform.GetComponentsInChildren<Transform>())
        {
            child.localScale = Vector3.one;
        }
    }
    void OnDestroy()
    {
        instance = null;
    }

    public void refreshMoneyAndGold()
    {
        // Values are shown as their default ToString text.
        dalneroVib_moneyText.text = DalneroClass_GameData_.currentMoney.ToString();
        dalneroVib_goldText.text = DalneroClass_GameData_.currentGold.ToString();
    }

    public void show()
    {
        transform.parent = DalneroClass_ControlInMainMenu.instance.transform;
        normaliseScale();

        // Recursive activation turns on every child, including all state icons, the hint and the
        // plus markers. The calls that follow switch off what should not show, so they must come
        // after this line.
        gameObject.SetActiveRecursively(true);

        showIcon();

        dalneroFunc_showAchieveHints();

        refreshMoneyAndGold();

        dalneroVib_Moneyplus.SetActive(false);

        dalneroVib_Goldplus.SetActive(false);
    }

    #region achievement Hint
    /// <summary>
    /// Shows the hint if any of the first seven achievements has a step ready to claim: its next
    /// index is below the item's step count and the reached index is at least the next index.
    /// Example: next 2, num 5, canGet 2 shows it; canGet 1 does not; next 5 with num 5 never does.
    /// The loop stops at the first match.
    /// </summary>
    public void dalneroFunc_showAchieveHints()
    {
        dalneroVib_achieveHint.gameObject.SetActiveRecursively(false);
        for (int i= 0;i<7;i++)
        {
            if ((DalneroClass_GameData_.nextAchievementGetIndex[i] < DalneroClass_AchieveData_.achievementItems[i].num) && (DalneroClass_GameData_.canGetAchievementIndex[i] >= DalneroClass_GameData_.nextAchievementGetIndex[i]))
            {
                dalneroVib_achieveHint.gameObject.SetActiveRecursively(true);
                break;
            }
        }
    }
    #endregion

    void showIcon()
    {
        // Switching the holder off recursively and then activating only the holder leaves every
        // icon off. The branches below then turn on at most one icon.
        dalneroVib_StateSpriteObj.gameObject.SetActiveRecursively(false);
        dalneroVib_StateSpriteObj.gameObject.SetActive(true);
        if (DalneroClass_ControlInMainMenu.instance.isDisplayGold || DalneroClass_ControlInMainMenu.instance.isDisplayMoney)
        {
            dalneroVib_storeSprite.SetActiveRecursively(true);
        }
        else if (DalneroClass_ControlInMainMenu.instance.isShowAchieveObj)
        {
            dalneroVib_achievePic.SetActiveRecursively(true);
        }
        else
        {

            // States other than these three leave only the empty holder visible.
            switch (DalneroClass_WholeData.GameState_)
            {
                case GameState.CareerUI:
                    dalneroVib_careerPic.SetActiveRecursively(true);
                    break;
                case GameState.QuickStart:
                    dalneroVib_quickGamePic.SetActiveRecursively(true);
                    break;
                case GameState.SelectMoto:
                    dalneroVib_selectMotoPic.SetActiveRecursively(true);
                    break;
            }

        }
    }
}
