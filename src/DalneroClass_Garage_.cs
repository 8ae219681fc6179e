using UnityEngine;

/// <summary>
/// Holds only an Inspector-assigned reference and has no behaviour of its own.
/// </summary>
public class DalneroClass_Garage_ : MonoBehaviour {
	
	public Transform  motoShowPlatform;  //a trans move back&forth and its copies attach to the it as its children, and show the moto diferrent types.
	
}
