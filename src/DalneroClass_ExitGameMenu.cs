/*
 * Exit confirmation popup. Yes optionally schedules a notification and quits the application,
 * while No asks DalneroClass_ControlInMainMenu to hide the menu. HideExitGameMenu calls
 * DalneroClass_Terrace.hideFullScreenSmall and destroys the popup.
 */
using UnityEngine;


public class DalneroClass_ExitGameMenu : MonoBehaviour
{
    
    public static DalneroClass_ExitGameMenu instance;
	[UnityEngine.Serialization.FormerlySerializedAs("btYes")]
	public UIButton BtnYes;
	[UnityEngine.Serialization.FormerlySerializedAs("btNo")]
	public UIButton BtnNo;
	
	[UnityEngine.Serialization.FormerlySerializedAs( "title" ) ]
	public Transform TitleTr;
	
	private void Awake()
	{
        instance = this;
		UIEventListener.Get(BtnYes.gameObject).onClick=quitGame;
		UIEventListener.Get(BtnNo.gameObject).onClick=hideExit;
		
	}
	
	public void HideExitGameMenu()
	{
		DalneroClass_Terrace.hideFullScreenSmall();
		Destroy(gameObject);
	}

	void hideExit(GameObject obj)
	{
		DalneroClass_ControlInMainMenu.instance.HideExitMenu();
	}
	
	private void normaliseScale()
	{
		// GetComponentsInChildren includes this object's own transform, so the popup and every
		// descendant get scale one.
		Transform[] TempTr = transform.GetComponentsInChildren<Transform>();
		foreach(Transform tr in TempTr)
		{
			tr.localScale=Vector3.one;
		}
	}

	private void OnDestroy()
	{
        instance = null;
	}
	
	#region 跳出广告方法
	public void onPlatfom_FullScreenClosed()
	{
		 
	}
	#endregion
	
	void quitGame(GameObject obj)
	{
		if (DalneroClass_GameData_.isNotificationOn)
		{			
			// The delay argument works out to 259,200,000, which is three days if counted in
			// milliseconds.
			DalneroClass_Terrace.setNotification(2,false,3*24*60*60*1000,"Real Bike Racing", DalneroClass_Terrace.Notice[1]);	
		}
		Application.Quit();
	}

	public void show()
	{
		transform.parent =DalneroClass_ControlInMainMenu.instance.transform;
		normaliseScale();
	}
	 

	void ShowMoreGame(GameObject obj)
	{
	}
}
