using UnityEngine;

/// <summary>
/// The rider standing on the garage platform; the in-menu counterpart of PlayerControl_.
/// </summary>
public class DalneroClass_PlayerControlInMenu_ : MonoBehaviour {

	public static DalneroClass_PlayerControlInMenu_ instance;

	void Awake () {
		instance = this;
	}

	void OnDestroy () {
		instance = null;
	}

	/// <summary>
	/// Dresses the rider in the suit of the current colour, the persona the race uses for the
	/// player. WholeData.init must have run so CurCorlourIndex is 0 to 4.
	/// </summary>
	public void init ()
	{
		renderer.material.mainTexture = DalneroClass_VersionManager.instance.AllTexRole_[DalneroClass_WholeData.CurCorlourIndex];
	}
}
