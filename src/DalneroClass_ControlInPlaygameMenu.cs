/*
 * Handles in-race menus. ShowCompleteMenu, ShowPauseMenu and ShowPlayMenu each bring up one of the
 * complete, pause and play screens and hide the others. Update maps Escape to toggling pause or
 * leaving the results screen. The static instance is set in Awake and cleared in OnDestroy.
 */
using UnityEngine;
public class DalneroClass_ControlInPlaygameMenu : MonoBehaviour {
	public static DalneroClass_ControlInPlaygameMenu instance;


	
	void Awake () {
		instance = this;
	}
	
	void OnDestroy () {
		instance = null;
	}
	
	/// <summary>
	/// Delegates to the play menu's own reset.
	/// </summary>
	public void reset () {
		DalneroClass_PlayMenu.instance.dalneroFunc_PlayMenureset();
	}
	
	/// <summary>
	/// Loads the completion prefab if needed and shows it, removes input from the play menu, hides
	/// pause, then frees unused assets.
	/// </summary>
	public void ShowCompleteMenu()
	{
		if(DalneroClass_Complete_Menu.instance==null)
		{
			Instantiate(Resources.Load("UI/UIComplete"));
			
		}
		if(DalneroClass_Complete_Menu.instance!=null)
		{
			DalneroClass_Complete_Menu.instance.show();
		}
		
		if(DalneroClass_PlayMenu.instance!=null)
		{
			DalneroClass_PlayMenu.instance.dalneroFunc_PlayMenuRemoveControl();
		}
		
		if(DalneroClass_PauseMenu.instance!=null)
		{
			DalneroClass_PauseMenu.instance.hide();
		}
		
		Resources.UnloadUnusedAssets();	
		System.GC.Collect();
	}

	/// <summary>
	/// Pausing removes play menu input and also hides the play menu, unlike ShowCompleteMenu, which
	/// leaves it visible.
	/// </summary>
	public void ShowPauseMenu()
	{
		if(DalneroClass_PauseMenu.instance==null)
		{
			Instantiate(Resources.Load("UI/UIPause"));
			
		}
		if(DalneroClass_PauseMenu.instance!=null)
		{
			DalneroClass_PauseMenu.instance.show();
		}
		
		if(DalneroClass_PlayMenu.instance!=null)
		{
			DalneroClass_PlayMenu.instance.dalneroFunc_PlayMenuRemoveControl();
			DalneroClass_PlayMenu.instance.hide();
		}
		
		if(DalneroClass_Complete_Menu.instance!=null)
		{
			DalneroClass_Complete_Menu.instance.hide();
		}	
		
		Resources.UnloadUnusedAssets();	
		System.GC.Collect();
	}
	
	/// <summary>
	/// The play menu is never instantiated here. With no instance, the method only hides pause and
	/// complete.
	/// </summary>
	public void ShowPlayMenu()
	{
		if(DalneroClass_PlayMenu.instance!=null)
		{
			DalneroClass_PlayMenu.instance.show();
			
			DalneroClass_PlayMenu.instance.MenuEnableControl();
		}
		
		if(DalneroClass_PauseMenu.instance!=null)
		{
			DalneroClass_PauseMenu.instance.hide();
		}
		if(DalneroClass_Complete_Menu.instance!=null)
		{
			DalneroClass_Complete_Menu.instance.hide();
		}	
		
		Resources.UnloadUnusedAssets();	
		System.GC.Collect();
	}

	
	/// <summary>
	/// Escape counts only once the race has started and outside loading and tutorials; Play and
	/// Pause switch to each other through GameManager.setState.
	/// </summary>
	void Update () {
		if(Input.GetKeyDown(KeyCode.Escape)&&DalneroClass_FakeLoadingMenu.instance==null&&!DalneroClass_TurtorialController.instance.isInTurtorial&&DalneroClass_GameManager.instance.startRace)
		{
			if(DalneroClass_WholeData.GameState_ ==GameState.Play)
			{
				DalneroClass_GameManager.instance.setState(GameState.Pause);
			}
			else if(DalneroClass_WholeData.GameState_ ==GameState.Pause)
			{
				DalneroClass_GameManager.instance.setState(GameState.Play);
			}
			else if(DalneroClass_WholeData.GameState_ ==GameState.Complete)
			{
				// On the results screen, one press first closes the full-screen item, then the
				// rate menu, giving input back to the complete menu. Only after both are gone does
				// it save all data and leave for quick start or the career UI, depending on the
				// race type.
				if(DalneroClass_Terrace.isFullScreenSmallShowing())
				{
					DalneroClass_Terrace.hideFullScreenSmall();
				}
				else if(DalneroClass_RateMenu.instance!=null)
				{
					if(DalneroClass_Complete_Menu.instance!=null)
					{
						DalneroClass_Complete_Menu.instance.enableControl();
					}
					DalneroClass_RateMenu.instance.hide();
				}
				else
				{
					DalneroClass_GameData_.saveAllData();
					if(DalneroClass_WholeData.Cur_RaceType == MOTO_RaceType.quickrace)
					{
						DalneroClass_GameManager.instance.setState(GameState.QuickStart);
					}
					else
					{
						DalneroClass_GameManager.instance.setState(GameState.CareerUI);
					}
				}
			}
		}
	}
}
