/*
 * Builds the pop-up's content from flags on DalneroClass_ControlInMainMenu and sends its button
 * presses back through DalneroClass_MainMenuManagerMenu and whichever other menus exist at the
 * time. A caller invokes dalneroFunc_showPopWin, which moves the window under the main-menu
 * controller, resets child scales, and then picks which icon, text and buttons to show. Yes and No
 * handle the two shortage modes, and OK handles the reward notice. The gold flag is always tested
 * before the money flag, so if both are set only the gold branch runs. Other menus are reached
 * through their static instance fields, which are null when that menu does not exist.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Serialization;

/// <summary>
/// Pop-up shown in one of three modes, chosen by flags on DalneroClass_ControlInMainMenu: not
/// enough gold, not enough money, or a reward notice. The flags must be set before
/// dalneroFunc_showPopWin runs, and each button clears the flag it acts on.
/// </summary>
public class DalneroClass_PopWindowMenu : MonoBehaviour
{
	[FormerlySerializedAs("btYes")]
    public UIButton dalneroVib_YesBtn;
    [FormerlySerializedAs("btNo")]
    public UIButton dalneroVib_NoBtn;
    [FormerlySerializedAs("description")]
    public UILabel dalneroVib_DescriptionTxt;
    [FormerlySerializedAs("btOK")]
    public UIButton bsohoVib_OKBtn;
    [FormerlySerializedAs("title")]
    public GameObject dalneroVib_title;
    [FormerlySerializedAs("iconCoin")]
    public GameObject dalneroVib_IconCoin;
    [FormerlySerializedAs("iconMoney")]
    public GameObject dalneroVib_MoneyPic;
    #region  instance
    /// <summary>
    /// Set in Awake and cleared in OnDestroy, so it is null whenever no pop-up exists; it refers
    /// only to the window that woke most recently.
    /// </summary>
    public static DalneroClass_PopWindowMenu instance;
    #endregion

    void Awake()
    {
        instance = this;
        // Handlers are attached once per instance, and the OK handler is attached even though
        // dalneroFunc_showMenu hides that button in the shortage modes.
        UIEventListener.Get(dalneroVib_YesBtn.gameObject).onClick = yes;
        UIEventListener.Get(dalneroVib_NoBtn.gameObject).onClick = no;
        UIEventListener.Get(bsohoVib_OKBtn.gameObject).onClick = ok;
    }
     
    public void hide()
    {
        // Destroying the object later triggers OnDestroy, which clears instance.
        Destroy(gameObject);
    }

    void no(GameObject obj)
    {
        // Declining a shortage prompt clears the flags, asks the manager to hide the window,
        // re-enables the top bar and the motorcycle selection screen if they exist, and then
        // reapplies the stored state. If neither shortage flag is set, the press only plays the
        // sound.
        DalneroClass_AudioManager.instance.play(AudioType.Button_Press);

        if(DalneroClass_ControlInMainMenu.instance.IsShowNotEnoughGold_Pop)
        {
            DalneroClass_ControlInMainMenu.instance.IsShowNotEnoughGold_Pop = false;
            // isDisplayPopWindow is cleared together with the mode flag in every branch that
            // closes the window.
            DalneroClass_ControlInMainMenu.instance.isDisplayPopWindow = false;

            DalneroClass_MainMenuManagerMenu.instance.dalneroFunc_HidePopWindow();

            if (DalneroClass_PublicMenu.instance != null)
            {
                DalneroClass_PublicMenu.instance.dalneroFunc_AddControl();
            }
            if (DalneroClass_SelectMotoMenu.instance != null)
            {
                DalneroClass_SelectMotoMenu.instance.enableControl();
            }
            // setState receives the state already held in GameState_, so no new screen is chosen;
            // the false argument is passed the same way in both branches.
            DalneroClass_MainMenuManagerMenu.instance.setState(DalneroClass_WholeData.GameState_, false);
        }
        else if (DalneroClass_ControlInMainMenu.instance.IsShowNotEnoughMoney_Pop)
        {
            DalneroClass_ControlInMainMenu.instance.IsShowNotEnoughMoney_Pop = false;
            DalneroClass_ControlInMainMenu.instance.isDisplayPopWindow = false;

            DalneroClass_MainMenuManagerMenu.instance.dalneroFunc_HidePopWindow();

            if (DalneroClass_PublicMenu.instance != null)
            {
                DalneroClass_PublicMenu.instance.dalneroFunc_AddControl();
            }
            if (DalneroClass_SelectMotoMenu.instance != null)
            {
                DalneroClass_SelectMotoMenu.instance.enableControl();
            }
            DalneroClass_MainMenuManagerMenu.instance.setState(DalneroClass_WholeData.GameState_, false);
        }
    }

    void normaliseScale()
    {
        // GetComponentsInChildren includes this object's own Transform and, by default, only
        // active descendants, so inactive children keep their scale.
        foreach (Transform child in transform.GetComponentsInChildren<Transform>())
        {
            child.localScale = Vector3.one;
        }
    }

    void ok(GameObject obj)
    {
        // Does something only in reward mode; otherwise the press just plays the sound. After
        // clearing the flags and hiding the window, it re-enables at most one of the money, gold
        // or motorcycle screens, tested in that order.
        DalneroClass_AudioManager.instance.play(AudioType.Button_Press);
        if (DalneroClass_ControlInMainMenu.instance.isShowVideoReward)
        {
            DalneroClass_ControlInMainMenu.instance.isShowVideoReward = false;
            DalneroClass_ControlInMainMenu.instance.isDisplayPopWindow = false;

            DalneroClass_MainMenuManagerMenu.instance.dalneroFunc_HidePopWindow();
            if (DalneroClass_PublicMenu.instance != null)
            {
                DalneroClass_PublicMenu.instance.dalneroFunc_AddControl();
                // This only redisplays the values held in DalneroClass_GameData_; nothing here
                // changes them.
                DalneroClass_PublicMenu.instance.refreshMoneyAndGold();
            }
            if (DalneroClass_MoneyMenu.instance != null)
            {
                DalneroClass_MoneyMenu.instance.enableControl();
            }
            else if (DalneroClass_GoldMenu.instance != null)
            {
                DalneroClass_GoldMenu.instance.enableControl_GoldMenu();
            }
            else if (DalneroClass_SelectMotoMenu.instance != null)
            {
                DalneroClass_SelectMotoMenu.instance.enableControl();
            }
        }
    }

    void OnDestroy()
    {
        // Clearing the static reference lets other menus' null checks see that no pop-up exists.
        instance = null;

    }

    public void dalneroFunc_showPopWin()
    {
        // Assigning parent directly keeps the world transform, which can change local scales, so
        // all scales are reset right after.
        transform.parent = DalneroClass_ControlInMainMenu.instance.transform;
        normaliseScale();
        // The mode flags are read only in this last step, so they must already be set when
        // dalneroFunc_showPopWin is called.
        dalneroFunc_showMenu();
    }

    public void dalneroFunc_showMenu()
    { 
        // The two shortage modes set all seven elements explicitly, so the prefab's starting state
        // does not matter for them. If no flag is set, nothing changes.
        if (DalneroClass_ControlInMainMenu.instance.IsShowNotEnoughGold_Pop)
        {
            dalneroVib_title.SetActiveRecursively(false);
            dalneroVib_DescriptionTxt.text = "Gold not enough,\nsure to buy?";
            dalneroVib_IconCoin.SetActiveRecursively(true);
            dalneroVib_MoneyPic.SetActiveRecursively(false);
            dalneroVib_YesBtn.gameObject.SetActiveRecursively(true);
            dalneroVib_NoBtn.gameObject.SetActiveRecursively(true);
            bsohoVib_OKBtn.gameObject.SetActiveRecursively(false);
        }
        else if (DalneroClass_ControlInMainMenu.instance.IsShowNotEnoughMoney_Pop)
        {
            dalneroVib_title.SetActiveRecursively(false);
            dalneroVib_DescriptionTxt.text = "Money not enough,\nsure to buy?";
            dalneroVib_IconCoin.SetActiveRecursively(false);
            dalneroVib_MoneyPic.SetActiveRecursively(true);
            dalneroVib_YesBtn.gameObject.SetActiveRecursively(true);
            dalneroVib_NoBtn.gameObject.SetActiveRecursively(true);
            bsohoVib_OKBtn.gameObject.SetActiveRecursively(false);
        }
        else if (DalneroClass_ControlInMainMenu.instance.isShowVideoReward)
        {
            // The title appears only in reward mode. The description and icon depend on which menu
            // exists, checked in the order money, gold, motorcycle selection.
            dalneroVib_title.SetActiveRecursively(true);
            if (DalneroClass_MoneyMenu.instance != null)
            {
                dalneroVib_DescriptionTxt.text = "You get money 100!";
                dalneroVib_IconCoin.SetActiveRecursively(false);
                dalneroVib_MoneyPic.SetActiveRecursively(true);
            }
            else if (DalneroClass_GoldMenu.instance != null)
            {
                dalneroVib_DescriptionTxt.text = "You get gold 1!";
                dalneroVib_IconCoin.SetActiveRecursively(true);
                dalneroVib_MoneyPic.SetActiveRecursively(false);
            }
            else if (DalneroClass_SelectMotoMenu.instance != null)
            {
                // On the motorcycle screen the text follows the reward video count: 6 or below
                // reports gold (for example 3 gives "gold 1"), and 7 or more reports money (for
                // example 7 gives "money 100").
                if(DalneroClass_GameData_.rewardVideoCount<=6)
                {
                    dalneroVib_DescriptionTxt.text = "You get gold 1!";
                    dalneroVib_IconCoin.SetActiveRecursively(true);
                    dalneroVib_MoneyPic.SetActiveRecursively(false);
                }
                else
                {
                    dalneroVib_DescriptionTxt.text = "You get money 100!";
                    dalneroVib_IconCoin.SetActiveRecursively(false);
                    dalneroVib_MoneyPic.SetActiveRecursively(true);
                }
            }
            // If none of the three menus exists, the text and icons keep their previous values,
            // but the buttons still switch to OK only.
            dalneroVib_YesBtn.gameObject.SetActiveRecursively(false);
            dalneroVib_NoBtn.gameObject.SetActiveRecursively(false);
            bsohoVib_OKBtn.gameObject.SetActiveRecursively(true);
        }
    }

    void yes(GameObject obj)
    {
        // Accepting a shortage prompt opens the matching store through the manager before it
        // clears the flags. Unlike no, it destroys this window itself instead of calling
        // dalneroFunc_HidePopWindow, and it neither restores the motorcycle screen's controls nor
        // reapplies the state.
        DalneroClass_AudioManager.instance.play(AudioType.Button_Press);

        if (DalneroClass_ControlInMainMenu.instance.IsShowNotEnoughGold_Pop)
        {
            DalneroClass_MainMenuManagerMenu.instance.dalneroFunc_showGoldMenu();

            DalneroClass_ControlInMainMenu.instance.IsShowNotEnoughGold_Pop = false;
            DalneroClass_ControlInMainMenu.instance.isDisplayPopWindow = false;
            if (DalneroClass_PublicMenu.instance != null)
            {
                DalneroClass_PublicMenu.instance.dalneroFunc_AddControl();
            }
            hide();
        }
        else if (DalneroClass_ControlInMainMenu.instance.IsShowNotEnoughMoney_Pop)
        {
            DalneroClass_MainMenuManagerMenu.instance.dalneroFunc_showMoneyMenu();

            DalneroClass_ControlInMainMenu.instance.IsShowNotEnoughMoney_Pop = false;
            DalneroClass_ControlInMainMenu.instance.isDisplayPopWindow = false;
            if (DalneroClass_PublicMenu.instance != null)
            {
                DalneroClass_PublicMenu.instance.dalneroFunc_AddControl();
            }
            hide();
        }

    }
}
