/*
 * Runs a sale popup: Awake stores the live instance and wires both buttons; buying or closing
 * plays a sound and asks the main menu manager to hide the sale. show reparents the popup under
 * the main-menu control root and resets scales, and hide destroys it.
 */
using UnityEngine;
using UnityEngine.Serialization;

public class DalneroClass_SaleMenu : MonoBehaviour 
{
	/// <summary>
	/// Assigned in Awake, so the most recently awakened popup is the one others reach.
	/// </summary>
	public static DalneroClass_SaleMenu instance;
	
	[FormerlySerializedAs("btGet")]public UIButton GetBtn;//获得
	[FormerlySerializedAs("btClose")]public UIButton CloseBtn;//关闭
	
	private void Awake() 
	{
		instance = this;
		
		UIEventListener.Get(GetBtn.gameObject).onClick = getCoin;
		UIEventListener.Get(CloseBtn.gameObject).onClick = close;
	}
	
	//关闭
	private void close(GameObject obj) 
	{
		DalneroClass_AudioManager.instance.play(AudioType.Button_Press);
		DalneroClass_MainMenuManagerMenu.instance.dalneroFunc_hideSale();
	}		
	
	//禁用点击
	public void SaleMenuDisableControl() 
	{
		GetBtn.isEnabled = false;
		CloseBtn.isEnabled = false;
	}
	
	//启动点击
	public void SaleMenuEnableControl() 
	{
		GetBtn.isEnabled = true;
		CloseBtn.isEnabled = true;
	}
			
	//购买优惠
	private void getCoin(GameObject obj) 
	{
		DalneroClass_AudioManager.instance.play(AudioType.Button_Press);
		// Money and the bought flag change only when callBilling returns false; otherwise nothing
		// further happens.
		if (!DalneroClass_Terrace.callBilling(12)) 
		{
			DalneroClass_GameData_.currentMoney += 26000;
			DalneroClass_GameData_.setMoney(DalneroClass_GameData_.currentMoney);
			DalneroClass_GameData_.hasBuySale = true;
			DalneroClass_GameData_.setHasBuySale(DalneroClass_GameData_.hasBuySale);
			DalneroClass_GameData_.saveData();
			
			DalneroClass_AudioManager.instance.play(AudioType.Money);
			DalneroClass_MainMenuManagerMenu.instance.dalneroFunc_hideSale();
		}
	}

	//删除
	public void hide() 
	{
		Destroy(gameObject);	
	}		
	
	//scale归1
	private void normaliseScale() 
	{
		// Includes this object's own transform but skips inactive children.
		Transform[] trans =  transform.GetComponentsInChildren<Transform>();
		for (int i = 0; i < trans.Length; i++) 
		{
			trans[i].localScale = Vector3.one;
		}
	}	
	
	//显示优惠界面
	public void show() 
	{
		// Setting parent keeps world scale by altering localScale, which normaliseScale then
		// resets to one.
		transform.parent = DalneroClass_ControlInMainMenu.instance.transform;
		normaliseScale();
	}
}
