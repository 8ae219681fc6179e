/*
 * Sets this object's renderer material from Resources during Awake: on good devices it picks one
 * of three materials by curSeaType, and on others it always uses the common sea material.
 */
using UnityEngine;
using UnityEngine.Serialization;

public class DalneroClass_SeaMaterial_ : MonoBehaviour 
{
	
	//海洋材质类型
	public enum SeaType
	{
		WaterAGT = 0,
		SeaAGT = 1,
		SeaMala = 2,
	}
	
	[FormerlySerializedAs("currentSea")]public SeaType curSeaType;//当前海洋类型
	
	void Awake () 
	{
		if (DalneroClass_WholeData.IsGoodDevice) 
		{
			if (curSeaType == SeaType.SeaAGT)//海洋AGT
			{
				gameObject.renderer.material = Resources.Load("materials/sea_agt") as Material;
			}
			else if (curSeaType == SeaType.SeaMala)//海洋马拉
			{
				gameObject.renderer.material = Resources.Load("materials/seaMala") as Material;
			}
			else//海面AGT
			{
				// WaterAGT, and any value other than SeaAGT or SeaMala, ends up here.
				gameObject.renderer.material = Resources.Load("materials/water_agt") as Material;
			}
		}
		else 
		{
			gameObject.renderer.material = Resources.Load("materials/commonSea") as Material;
		}
	}
}
