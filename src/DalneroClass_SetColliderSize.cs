using UnityEngine;
using UnityEngine.Serialization;

/// <summary>
/// Keeps a box collider aligned with the rider's heading only, and narrows it when the rider has
/// crashed.
/// </summary>
public class DalneroClass_SetColliderSize : MonoBehaviour {
	
	/// <summary>
	/// The motor.
	/// </summary>
	[FormerlySerializedAs("motor")]
	public Transform Moto;
	
	/// <summary>
	/// The box col.
	/// </summary>
	[FormerlySerializedAs("boxCol")]
    public BoxCollider BoxColl_;
	
	/// <summary>
	/// The my transform.
	/// </summary>
	private Transform myTransform;
	
	/// <summary>
	/// The crash collider size.
	/// </summary>
	private Vector3 crashColliderSize=new Vector3(0.3f,1,2);
	
	/// <summary>
	/// The normal collider size.
	/// </summary>
	private Vector3 normalColliderSize=new Vector3(0.7f,1,2);
	
	/// <summary>
	/// Fixeds the update.
	/// </summary>
	void FixedUpdate()
	{
		if(DalneroClass_GameManager.instance.startRace)
		{
			// Only yaw is copied, so the collider stays upright while the bike leans or pitches.
			myTransform.eulerAngles=new Vector3(0,Moto.eulerAngles.y,0);
			// Pins this object to its parent's origin every physics step, undoing any drift.
			myTransform.localPosition=Vector3.zero;	
		}
	}
	
	/// <summary>
	/// Reset this instance.
	/// </summary>
	public void reset()
	{
		SetBoxCollider_Size(false);	
	}
	
	/// <summary>
	/// Sets the size of the box collider_.
	/// </summary>
	/// <param name='isCrash'>
	/// Is crash.
	/// </param>
    public void SetBoxCollider_Size(bool isCrash)
	{
		if(isCrash)
		{	
			// A crashed bike may be rolled over, so local rotation is cleared before the narrower
			// crash size applies.
			this.myTransform.localEulerAngles=Vector3.zero;
            BoxColl_.size=crashColliderSize;
		}
		else
		{
            BoxColl_.size=normalColliderSize;
		}
	}
	
	// Use this for initialization

	void Start () {
	
		// Must be cached before SetBoxCollider_Size, which can touch myTransform on the crash
		// path.
		myTransform=this.transform;
        SetBoxCollider_Size(false);
	
	}
	

}
