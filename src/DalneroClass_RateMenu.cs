/*
 * Asks the player to rate the game. Showing the menu records rating as done and saves, whatever
 * answer follows. Yes calls DalneroClass_Terrace.rating first; both buttons then play the click
 * sound, re-enable the completion menu's controls and destroy this window.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Serialization;

public class DalneroClass_RateMenu : MonoBehaviour
{
    #region  instance
    public static DalneroClass_RateMenu instance;
    #endregion

	[FormerlySerializedAs("btYes")]
    public UIButton dalneroVib_YesBtn;
    [FormerlySerializedAs("btNo")]
    public UIButton dalneroVib_NoBtn;

    void Awake()
    {
        instance = this;
        UIEventListener.Get(dalneroVib_YesBtn.gameObject).onClick = gotoRate;
        UIEventListener.Get(dalneroVib_NoBtn.gameObject).onClick = noRate;
    }

    void gotoRate(GameObject obj)
    {
        DalneroClass_Terrace.rating();
        onButtonClick();
    }

    public void hide()
    {
        Destroy(gameObject);
    }

    void noRate(GameObject obj)
    {
        onButtonClick();
    }

    void dalneroFunc_normalScale()
    {
        foreach (Transform child in transform.GetComponentsInChildren<Transform>())
        {
            child.localScale = Vector3.one;
        }
    }

    void onButtonClick()
    {
        DalneroClass_AudioManager.instance.play(AudioType.Button_Press);

            // The completion menu's controls are restored before this window is destroyed.
            DalneroClass_Complete_Menu.instance.enableControl();
        

        hide();
    }
    void OnDestroy()
    {
        instance = null;
    }

    public void dalneroFunc_RateMenushow()
    {
        transform.parent = DalneroClass_ControlInPlaygameMenu.instance.transform;
        dalneroFunc_normalScale();
		// The flag is set both directly and through setHasRate before saveData, so it is stored as
		// soon as the prompt appears.
		DalneroClass_GameData_.hasRate = true;
        DalneroClass_GameData_.setHasRate(true);
        DalneroClass_GameData_.saveData();
    }
}
