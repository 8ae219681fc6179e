/*
 * Each frame rotates this object so its forward axis points along the vector from the target's
 * local position to its own, that is, away from the target.
 */
using UnityEngine;

public class DalneroClass_FollowWheelRoate : MonoBehaviour
{
	[UnityEngine.Serialization.FormerlySerializedAs("target")]
	public Transform TargetTr;
	
	private Transform myTransform;
	
	private Vector3 direction;
	private Quaternion tempRot;
	void Start ()
	{
		myTransform=transform;
	}

	void Update ()
	{
		direction=myTransform.localPosition-TargetTr.localPosition;
		tempRot=Quaternion.LookRotation(direction);
		myTransform.localRotation=tempRot;
	}
}
