using UnityEngine;
using UnityEngine.Serialization;

/// <summary>
/// Minimap: maps world x/z to map space as k*pos+b, using two matching reference point pairs.
/// </summary>
public class DalneroClass_SmallMap : MonoBehaviour {
	
	/// <summary>
	/// The k.
	/// </summary>
	float k;
	
	/// <summary>
	/// The b.
	/// </summary>
	Vector3 b;
	
	/// <summary>
	/// The mini map point1.
	/// </summary>
	[FormerlySerializedAs("miniMapPoint1")]
	public Transform SmallMapPoint1;
	
	/// <summary>
	/// The mini map point2.
	/// </summary>
	[FormerlySerializedAs("miniMapPoint2")]
	public Transform SmallMapPoint2;
	
	/// <summary>
	/// The map point1.
	/// </summary>
	[FormerlySerializedAs("mapPoint1")]
	public Transform mapPointPos1;
	
	/// <summary>
	/// The map point2.
	/// </summary>
	[FormerlySerializedAs("mapPoint2")]
	public Transform mapPointPos2;

	/// <summary>
	/// The moto.
	/// </summary>
	Transform[] moto;
	
	/// <summary>
	/// The mini point.
	/// </summary>
	Transform[] miniPoint;

	public static DalneroClass_SmallMap instance;

	float tempy;

	void Awake()
	{
		miniPoint=DalneroClass_GameManager.instance.miniPoint;
		
		instance=this;
	}
	
	public void init()
	{
		for(int i=0;i<DalneroClass_GameManager.instance.miniPoint.Length;i++)
		{
			// Swaps the first non-AI slot into index 0, so marker 0 always shows the human rider.
			if(!DalneroClass_TrackData.All_Track[DalneroClass_GameManager.instance.trackID].isAI[i])
			{
				Transform temp=DalneroClass_GameManager.instance.miniPoint[i];
				
				DalneroClass_GameManager.instance.miniPoint[i]=DalneroClass_GameManager.instance.miniPoint[0];
				
				DalneroClass_GameManager.instance.miniPoint[0]=temp;
				
				break;
			}
		}
		miniPoint=DalneroClass_GameManager.instance.miniPoint;
		
		moto=new Transform[DalneroClass_GameManager.motoNum];
		// Exactly motoNum riders are assumed; miniPoint and AiMoto need at least motoNum entries each.
		for(int i=0;i<DalneroClass_GameManager.motoNum;i++)
		{
			moto[i]=DalneroClass_GameSceneLoader.AiMoto[i].transform;

			miniPoint[i].gameObject.SetActiveRecursively(true);
			
		}

		//lenght of two points
		float distance1=Vector3.Distance(mapPointPos1.position,mapPointPos2.position);
		
		float distance2=Vector3.Distance(SmallMapPoint1.position,SmallMapPoint2.position);

		// One uniform scale: map distance 50 against world distance 500 gives k=0.1. Both world
		// points must differ, or this divides by zero.
		k=distance2/distance1;
		
		// The offset maps mapPointPos1 onto SmallMapPoint1; the map is scaled only, never rotated.
		b=SmallMapPoint1.position-k*mapPointPos1.position;
		
		// y is dropped from the offset because the markers keep their own height.
		b=new Vector3(b.x,0,b.z);
		
		SetMiniPointPos();
		
	}
	
	void OnDestroy()
	{
		instance=null;	
	}
	public void reset()
	{
		SetMiniPointPos();
		
		for(int i=0;i<DalneroClass_GameManager.motoNum;i++)
		{

			miniPoint[i].gameObject.SetActiveRecursively(true);
			
		}
	}

	/// <summary>
	/// Sets the mini point positions.
	/// </summary>
	void SetMiniPointPos()
	{
		for(int i=0;i<miniPoint.Length;i++)
		{
			// Knocked-out riders' markers are hidden rather than moved.
			if(DalneroClass_GameManager.instance.hasKnockOut[i])
			{
				if(miniPoint[i].gameObject.active==true)
					miniPoint[i].gameObject.SetActiveRecursively(false);
			}
			else
			{
				// The marker's height is saved and put back, so only its x and z follow the rider.
				tempy=miniPoint[i].position.y;
                miniPoint[i].position = k * moto[i].position + b;
				miniPoint[i].position=new Vector3(miniPoint[i].position.x,tempy,miniPoint[i].position.z);
				
				
			}
		}
	}
	
	void Update () {
		
		if(DalneroClass_GameManager.instance.loadAI)
		{
			SetMiniPointPos();
		}
	
	}
}
