/*
 * Runs one-time tutorial hints that spotlight a single button. Each public onHint method passes a
 * TurtorialType to startTurtorial, which enters only if DalneroClass_GameData_.hasPassTutorial is
 * false for that type. Entering disables control on the menus present and sizes and places the
 * highlight over the chosen button, raising its widget depths by 70. The two in-game hints also
 * set Time.timeScale to 0. onButtonClick ends the hint: the type is saved as passed, and
 * highlight, background, depths, menu control and time scale are restored. Other scripts reach
 * this object through the static instance, set in Awake and cleared in OnDestroy.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.Serialization;
using Object = UnityEngine.Object;

/// <summary>
/// 游戏内教程的部分.
/// </summary>
public class DalneroClass_TurtorialController : MonoBehaviour
{
    /// <summary>
    /// 教程总数
    /// </summary>
    [FormerlySerializedAs ("TurtorialCount")]
    public const int TurtorialTotalCount = 9;

    /// <summary>
    /// 当前的教程.
    /// </summary>
    [FormerlySerializedAs ("currentTurtorial")]
    [HideInInspector]
    public TurtorialType CurTurtorialType = TurtorialType.Null;

    /// <summary>
    /// 高亮框,框住按钮的那点东西.
    /// </summary>
    [FormerlySerializedAs ("ojHighLight")]
    public UISprite HighLight_Sprite;

    /// <summary>
    /// 高亮框,相对于对应按钮的位置的偏移量,这个,跟多个按钮有关.
    /// </summary>
    [FormerlySerializedAs ("highLightPosOffsetToBt")]
    public Vector3[] HghLightPosOffsetToBt = new Vector3[TurtorialTotalCount];

    /// <summary>
    /// 高亮框的大小,这个,跟多个按钮有关.
    /// </summary>
    [FormerlySerializedAs ("highLightSize")]
    public Vector2[] HighLightSize_V2 = new Vector2[TurtorialTotalCount];

    /// <summary>
    /// 背景图.
    /// </summary>
    [FormerlySerializedAs ("background")]
    public GameObject Background_Obj;

    /// <summary>
    /// 继续文字.
    /// </summary>
    [FormerlySerializedAs ("txtTouchToContinue")]
    public GameObject TouchToContinue_Obj;
    /// <summary>
    /// Cleared to false whenever a tutorial ends, both in endTurtorial and after the delayed end.
    /// </summary>
    private bool hasTouch;

    /// <summary>
    /// 是否在教程中.
    /// </summary>
    [HideInInspector]
    public bool isInTurtorial;

    /// <summary>
    /// 教程对应文字描述面板的位置.
    /// </summary>
    public Vector3 descriptionUpPos;
    /// <summary>
    /// Alternative positions for the description panel; the scripts never read them.
    /// </summary>
    public Vector3 descriptionMiddlePos;
    public Vector3 descriptionDownPos;
    public Vector3 descriptionRightPos;
    public Vector3 descriptionLeftPos;

    /// <summary>
    /// 单例对象.
    /// </summary>
    public static DalneroClass_TurtorialController instance;

    /// <summary>
    /// 当前按钮.
    /// </summary>
    private UIButton currentBt;
    /// <summary>
    /// Clip name looked up on the highlight's Animation on play and on stop for every tutorial
    /// type.
    /// </summary>
    private static string highLightShareAnim = "highLightShare";

    /// <summary>
    /// Makes this object the shared instance and clears the current type; a controller that wakes
    /// later replaces it as instance.
    /// </summary>
    private void Awake () {
        instance = this;
        CurTurtorialType = TurtorialType.Null;
    }

#region 延时戏法教程,防止用户连按.

#region 协程.
    /// <summary>
    /// 延时戏法教程,防止用户连按.
    /// </summary>
    private IEnumerator delayEndTurtorial (float time) {
        // WaitForSeconds counts scaled time, so while an in-game hint holds Time.timeScale at 0
        // this wait does not advance.
        yield return new WaitForSeconds (time);
        // Ends the tutorial after the wait; endTurtorial does nothing if no tutorial is active by
        // then.
        endTurtorial ();
        hasTouch = false;
    }
#endregion

#region 教程相关部分.
    /// <summary>
    /// 结束一段教程.
    /// </summary>
    private void endTurtorial () {
        // Guard so that a click when no tutorial is showing, or a second click after one has
        // ended, does nothing, since onTurtorialExit sets isInTurtorial to false.
        if (isInTurtorial) {
            onTurtorialExit (CurTurtorialType);
            hasTouch = false;
        }
    }

    /// <summary>
    /// 当按钮点击时调用,结束掉当前的教程.
    /// </summary>
    public void onButtonClick () {
        // Entry point for the highlighted button's click; going through endTurtorial applies the
        // isInTurtorial guard.
        endTurtorial ();
    }
#endregion
#endregion

#region 销毁事件.
    private void OnDestroy () {
        // Cleared so callers that check instance for null stop using a destroyed controller.
        instance = null;
    }
#endregion

#region 开始教程部分.
    /// <summary>
    /// 再接再厉,教程
    /// </summary>
    public void onHintAddSpeed () {
        startTurtorial (TurtorialType.HintAddSpeed);
    }

    /// <summary>
    /// 速度太快,注意刹车,教程
    /// </summary>
    public void onHintBrake () {
        startTurtorial (TurtorialType.HintBrake);
    }

    /// <summary>
    /// 购买解锁下一辆摩托
    /// </summary>
    public void onHintBuySecondMoto () {
        startTurtorial (TurtorialType.HintBuySecondMoto);
    }

    /// <summary>
    /// 生涯模式教程,不是游戏内的开始教程.
    /// </summary>
    public void onHintCareerMode () {
        startTurtorial (TurtorialType.StartCareer);
    }

    /// <summary>
    /// 第一关教程,这是摩托车内的第一关的教程.
    /// </summary>
    public void onHintFirstCity () {
        startTurtorial (TurtorialType.FirstCity);
    }

    /// <summary>
    /// 点击NEXT按钮,解锁下一辆摩托,点击之后解锁的摩托不可用了
    /// </summary>
    public void onHintNextMoto () {
        startTurtorial (TurtorialType.HintNextMoto);
    }

    /// <summary>
    /// 点击START,开始游戏教程.
    /// </summary>
    public void onHintStart () {
        startTurtorial (TurtorialType.HintStart);
    }

    /// <summary>
    /// 升级教程.
    /// </summary>
    public void onHintUpgrade () {
        startTurtorial (TurtorialType.HintUpgrade);
    }

    /// <summary>
    /// Starts HintOneByOne. onTurtorialEnter has no case for this type, so on entry only the shared
    /// setup runs (flag, type, background), while exit re-enables the public and moto-selection
    /// menus.
    /// </summary>
    public void onHintOneByOne () {
        startTurtorial (TurtorialType.HintOneByOne);
    }
#endregion

#region 教程开始,结束事件.

#region 教程开始.
    /// <summary>
    /// The type's integer value indexes HghLightPosOffsetToBt and HighLightSize_V2, both sized
    /// TurtorialTotalCount (9), so it must be 0 to 8 whenever a button is highlighted.
    /// </summary>
    private void onTurtorialEnter (TurtorialType type) {
        isInTurtorial = true;
        // Set before the switch because sethighLight2Button reads CurTurtorialType to pick the
        // offset and size.
        CurTurtorialType = type;
        Background_Obj.SetActiveRecursively (true);

        // Reset so that, for a type with no matching case, setBtNormal on exit receives null and
        // changes no depths.
        currentBt = null;
        switch (type) {
#region 进入生涯模式的教程.
        case TurtorialType.StartCareer:
            // Each menu's control is switched off only if that menu exists. sethighLight2Button
            // runs after disableControl, so its isEnabled = true on the chosen button comes last.
            if (DalneroClass_HomePageMenu.instance != null) {
                DalneroClass_HomePageMenu.instance.disableControl ();
            }
            currentBt = DalneroClass_HomePageMenu.instance.BtnCareerMode;
            sethighLight2Button (currentBt);
            // Normal Animation.Play path; time is not paused for this type.
            playAnimation (HighLight_Sprite.animation, highLightShareAnim);
            HighLight_Sprite.gameObject.SetActiveRecursively (true);
            break;
#endregion

#region 第一关的教程,TurtorialType.FirstCity.
        case TurtorialType.FirstCity:
            if (DalneroClass_PublicMenu.instance != null) {
                DalneroClass_PublicMenu.instance.dalneroFunc_RemoveControl ();
            }
            if (DalneroClass_CareerMode_Menu.instance != null) {
                DalneroClass_CareerMode_Menu.instance.CareerDisableControl ();
            }
            // BtnNext is read through GetComponent to obtain its UIButton.
            currentBt = DalneroClass_CareerMode_Menu.instance.BtnNext.GetComponent<UIButton> ();
            sethighLight2Button (currentBt);
            playAnimation (HighLight_Sprite.animation, highLightShareAnim);

            HighLight_Sprite.gameObject.SetActiveRecursively (true);
            Debug.Log ("(int) this.CurTurtorialType" + (int) CurTurtorialType);
            // Overrides the world position set by sethighLight2Button with the raw offset as a
            // local position. It is not scaled by the UI root or placed relative to the button,
            // and z is forced to 0.
            HighLight_Sprite.transform.localPosition
                = new Vector3 (HghLightPosOffsetToBt[(int) CurTurtorialType].x, HghLightPosOffsetToBt[(int) CurTurtorialType].y, 0f);
            print ("他是:" + (int) CurTurtorialType);
            break;
#endregion

#region 选择摩托界面,提示用户START开始游戏部分,HintStart.
        case TurtorialType.HintStart:
            //关掉UI            
            if (DalneroClass_PublicMenu.instance != null) {
                DalneroClass_PublicMenu.instance.dalneroFunc_RemoveControl ();
            }

            if (DalneroClass_SelectMotoMenu.instance != null) {
                DalneroClass_SelectMotoMenu.instance.disableControl ();
            }
            currentBt = DalneroClass_SelectMotoMenu.instance.btStart;
            sethighLight2Button (currentBt);
            playAnimation (HighLight_Sprite.animation, highLightShareAnim);
            break;
#endregion

#region 游戏中的教程,HintAddSpeed 再接再厉,让用户点击加速.
        case TurtorialType.HintAddSpeed:
            // Freezes scaled time while the hint shows; exit sets it back to 1 for this type.
            Time.timeScale = 0;
            if (DalneroClass_PlayMenu.instance != null) {
                DalneroClass_PlayMenu.instance.dalneroFunc_PlayMenuRemoveControl ();
            }
            currentBt = DalneroClass_PlayMenu.instance.dalneroVib_AddSpeedBtn;
            sethighLight2Button (currentBt);
            // Passes true so the clip is driven by DalneroClass_PlayAnim_PauseTime, since the
            // Animation component advances with scaled time, which was just set to 0.
            playAnimation (HighLight_Sprite.animation, highLightShareAnim, true);
            break;
#endregion

#region 选择摩托界面,"UPGRADE TO  LEVEL ..." 提示用户.
        case TurtorialType.HintUpgrade:
            //关掉UI
            if (DalneroClass_PublicMenu.instance != null) {
                DalneroClass_PublicMenu.instance.dalneroFunc_RemoveControl ();
            }

            if (DalneroClass_SelectMotoMenu.instance != null) {
                DalneroClass_SelectMotoMenu.instance.disableControl ();
            }
            // UpgradeUI is the UIButton spotlighted for this type.
            currentBt = DalneroClass_SelectMotoMenu.instance.UpgradeUI;
            sethighLight2Button (currentBt);
            playAnimation (HighLight_Sprite.animation, highLightShareAnim);
            break;
#endregion

#region 选择摩托界面,"COST: 200 NEXT",NEXT表示解锁下一辆车. TurtorialType.HintNextMoto
        case TurtorialType.HintNextMoto:
            //关掉UI
            if (DalneroClass_PublicMenu.instance != null) {
                DalneroClass_PublicMenu.instance.dalneroFunc_RemoveControl ();
            }

            if (DalneroClass_SelectMotoMenu.instance != null) {
                DalneroClass_SelectMotoMenu.instance.disableControl ();
            }
            currentBt = DalneroClass_SelectMotoMenu.instance.btNext;
            sethighLight2Button (currentBt);
            playAnimation (HighLight_Sprite.animation, highLightShareAnim);
            break;
#endregion

#region  购买解锁下一辆车 HintBuySecondMoto.
        case TurtorialType.HintBuySecondMoto:
            //关掉UI
            if (DalneroClass_PublicMenu.instance != null) {
                DalneroClass_PublicMenu.instance.dalneroFunc_RemoveControl ();
            }

            if (DalneroClass_SelectMotoMenu.instance != null) {
                DalneroClass_SelectMotoMenu.instance.disableControl ();
            }
            currentBt = DalneroClass_SelectMotoMenu.instance.btBuy;
            sethighLight2Button (currentBt);
            playAnimation (HighLight_Sprite.animation, highLightShareAnim);
            break;
#endregion

#region 游戏中的教程,提示刹车 HintBrake.
        case TurtorialType.HintBrake:
            // Same pause-and-spotlight steps as HintAddSpeed, on the reduce-speed button.
            Time.timeScale = 0;
            if (DalneroClass_PlayMenu.instance != null) {
                DalneroClass_PlayMenu.instance.dalneroFunc_PlayMenuRemoveControl ();
            }
            currentBt = DalneroClass_PlayMenu.instance.dalneroVib_ReduceSpeedBtn;
            sethighLight2Button (currentBt);
            playAnimation (HighLight_Sprite.animation, highLightShareAnim, true);
            break;
#endregion
        } //switch (type)
    }
#endregion

#region 教程结束.
    /// <summary>
    /// 教程结束.
    /// </summary>
    /// <param name="type">Type.</param>
    private void onTurtorialExit (TurtorialType type) {
        // Cleared first so that a repeat call through endTurtorial is ignored.
        isInTurtorial = false;
        // Marks the type passed both in the in-memory array that startTurtorial checks and through
        // the setter, then saves, so this hint does not start again while the flag stays true.
        DalneroClass_GameData_.hasPassTutorial[(int) type] = true;
        DalneroClass_GameData_.setHas_Pass_Tutorial ((int) type, true);
        DalneroClass_GameData_.saveData ();

        // Stops every clip on the highlight, not only highLightShareAnim.
        HighLight_Sprite.animation.Stop ();

        HighLight_Sprite.gameObject.active = false;
        Background_Obj.SetActiveRecursively (false);
        TouchToContinue_Obj.gameObject.active = false;
        // Lowers the button depth by the 70 that sethighLight2Button raised it.
        setBtNormal (currentBt);
        // Per-type restore mirroring the entry switch: menus disabled on entry are re-enabled, and
        // the two in-game types set Time.timeScale back to 1.
        switch (type) {
        case TurtorialType.StartCareer:
            if (DalneroClass_HomePageMenu.instance != null) {
                DalneroClass_HomePageMenu.instance.enableControl ();
            }
            break;
        case TurtorialType.FirstCity:
            if (DalneroClass_PublicMenu.instance != null) {
                DalneroClass_PublicMenu.instance.dalneroFunc_AddControl ();
            }
            if (DalneroClass_CareerMode_Menu.instance != null) {
                DalneroClass_CareerMode_Menu.instance.CareerEnableControl ();
            }
            break;

        case TurtorialType.HintStart:
            if (DalneroClass_PublicMenu.instance != null) {
                DalneroClass_PublicMenu.instance.dalneroFunc_AddControl ();
            }

            if (DalneroClass_SelectMotoMenu.instance != null) {
                DalneroClass_SelectMotoMenu.instance.enableControl ();
            }
            break;

        case TurtorialType.HintAddSpeed:
            // Time resumes before the pause-time animation is stopped; both in-game types use this
            // order.
            Time.timeScale = 1;
            if (DalneroClass_PlayMenu.instance != null) {
                DalneroClass_PlayMenu.instance.MenuEnableControl ();
            }
            // Passes true so DalneroClass_PlayAnim_PauseTime stops the same clip it started on
            // entry.
            stopAnimation (HighLight_Sprite.animation, highLightShareAnim, true);

            break;

        case TurtorialType.HintOneByOne:
            if (DalneroClass_PublicMenu.instance != null) {
                DalneroClass_PublicMenu.instance.dalneroFunc_AddControl ();
            }

            if (DalneroClass_SelectMotoMenu.instance != null) {
                DalneroClass_SelectMotoMenu.instance.enableControl ();
            }
            break;

        case TurtorialType.HintUpgrade:
            if (DalneroClass_PublicMenu.instance != null) {
                DalneroClass_PublicMenu.instance.dalneroFunc_AddControl ();
            }

            if (DalneroClass_SelectMotoMenu.instance != null) {
                DalneroClass_SelectMotoMenu.instance.enableControl ();
            }
            break;

        case TurtorialType.HintNextMoto:
            if (DalneroClass_PublicMenu.instance != null) {
                DalneroClass_PublicMenu.instance.dalneroFunc_AddControl ();
            }

            if (DalneroClass_SelectMotoMenu.instance != null) {
                DalneroClass_SelectMotoMenu.instance.enableControl ();
            }
            break;

        case TurtorialType.HintBuySecondMoto:
            if (DalneroClass_PublicMenu.instance != null) {
                DalneroClass_PublicMenu.instance.dalneroFunc_AddControl ();
            }

            if (DalneroClass_SelectMotoMenu.instance != null) {
                DalneroClass_SelectMotoMenu.instance.enableControl ();
            }
            break;

        case TurtorialType.HintBrake:
            Time.timeScale = 1;
            if (DalneroClass_PlayMenu.instance != null) {
                DalneroClass_PlayMenu.instance.MenuEnableControl ();
            }
            stopAnimation (HighLight_Sprite.animation, highLightShareAnim, true);
            break;
        }
    }
#endregion
#endregion

#region 关于UI菜单动画的播放部分.
#region 播放UI动画("icon").
    /// <summary>
    /// 播放UI动画(只能播放ICON).
    /// </summary>
    /// <param name="anim">Animation.</param>
    /// <param name="name">Name.</param>
    public void playAnimation (Animation anim, string name) {
        // Public overload that plays through Animation.Play with time unpaused.
        playAnimation (anim, name, false);
    }

    /// <summary>
    /// 播放UI动画(只能播放ICON,isPauseGame=true时候).
    /// </summary>
    /// <param name="anim">Animation.</param>
    /// <param name="name">Name.</param>
    /// <param name="isPauseGame">If set to <c>true</c> is pause game.</param>
    private void playAnimation (Animation anim, string name, bool isPauseGame) {
        // When false, plays the named clip normally. When true, hands the AnimationState found by
        // name to DalneroClass_PlayAnim_PauseTime.instance, which must exist at that point.
        if (!isPauseGame)
            anim.Play (name);
        else {
            DalneroClass_PlayAnim_PauseTime.instance.dalneroFunc_playAnimation (anim[name]);
        }
    }
#endregion

#region 让按钮衰减.
    /// <summary>
    /// Undoes sethighLight2Button's raise on every UISprite, UITexture and UILabel under the
    /// button, including those on the button's own object. Depths return to their start values only
    /// if the same components are found both times.
    /// </summary>
    private void setBtNormal (UIButton bt) {
        // Null when no button was chosen on entry; nothing is changed then.
        if (bt != null) {
            var spriteAll = bt.GetComponentsInChildren<UISprite> ();
            var textureAll = bt.GetComponentsInChildren<UITexture> ();
            var textLabelAll = bt.GetComponentsInChildren<UILabel> ();

            foreach (UISprite sprite in spriteAll) {
                sprite.depth -= 70;
            }

            foreach (UITexture texture in textureAll) {
                texture.depth -= 70;
            }

            foreach (UILabel lab in textLabelAll) {
                lab.depth -= 70;
            }
        }
    }
#endregion

#region 高亮框设置按钮.
    /// <summary>
    /// Places, sizes and lifts the highlight over a button. World position is the button's plus the
    /// per-type offset scaled by the UI root's local scale: an offset of (100, -20) with root scale
    /// 0.002 moves it by (0.2, -0.04) world units.
    /// </summary>
    private void sethighLight2Button (UIButton bt) {
        if (bt != null) {
            // Scale stays 1 on both axes when neither the main-menu manager nor the game manager
            // exists, leaving the offset unscaled; the main-menu root wins if both exist.
            var rootScale = Vector2.one;

            if (DalneroClass_MainMenuManagerMenu.instance != null) {
                rootScale = new Vector2 (DalneroClass_MainMenuManagerMenu.instance.dalneroVib_thisUIRoot.transform.localScale.x,
                                    DalneroClass_MainMenuManagerMenu.instance.dalneroVib_thisUIRoot.transform.localScale.y);
            }
            else if (DalneroClass_GameManager.instance != null) {
                rootScale = new Vector2 (DalneroClass_GameManager.instance.thisRoot.transform.localScale.x, DalneroClass_GameManager.instance.thisRoot.transform.localScale.y);
            }

            // Re-enables the chosen button after the caller switched menu control off, so this one
            // button accepts clicks.
            bt.isEnabled = true;
            HighLight_Sprite.gameObject.SetActiveRecursively (true);
            HighLight_Sprite.transform.position = bt.transform.position
                + new Vector3 (HghLightPosOffsetToBt[(int) CurTurtorialType].x * rootScale.x, HghLightPosOffsetToBt[(int) CurTurtorialType].y * rootScale.y, 0);
            // Sizes from HighLightSize_V2 are truncated toward zero by the int cast, so 120.7
            // becomes 120.
            HighLight_Sprite.width  = (int) HighLightSize_V2[(int) CurTurtorialType].x;
            HighLight_Sprite.height = (int) HighLightSize_V2[(int) CurTurtorialType].y;

            var spriteAll = bt.GetComponentsInChildren<UISprite> ();
            var textureAll = bt.GetComponentsInChildren<UITexture> ();
            var textLabelAll = bt.GetComponentsInChildren<UILabel> ();

            // Adding 70 to each widget raises the button's draw depth; setBtNormal subtracts the
            // same 70 on exit.
            foreach (UISprite sprite in spriteAll) {
                sprite.depth += 70;
            }

            foreach (UITexture texture in textureAll) {
                texture.depth += 70;
            }

            foreach (UILabel lab in textLabelAll) {
                lab.depth += 70;
            }
        }
    }

#endregion

#region 开始教程.
    /// <summary>
    /// The only entry gate: a type already marked in hasPassTutorial is ignored, so each hint shows
    /// at most once until that flag is cleared.
    /// </summary>
    private void startTurtorial (TurtorialType type) {
        if (!DalneroClass_GameData_.hasPassTutorial[(int) type]) {
            onTurtorialEnter (type);
        }
    }
#endregion

#region 停止播放动画 "icon"
    /// <summary>
    /// 停止播放动画 "icon"
    /// </summary>
    public void stopAnimation (Animation anim, string name) {
        // Public overload that stops through Animation.Stop.
        stopAnimation (anim, name, false);
    }

    /// <summary>
    /// 停止播放动画 "icon" ,isPauseGame = true
    /// </summary>
    private void stopAnimation (Animation anim, string name, bool isPauseGame) {
        // Mirrors playAnimation: a clip started on the pause-time path must be stopped with
        // isPauseGame true.
        if (!isPauseGame) {
            anim.Stop (name);
        }
        else {
            DalneroClass_PlayAnim_PauseTime.instance.dalneroFunc_stopPlayAnimation (anim[name]);
        }
    }
#endregion
#endregion
}
