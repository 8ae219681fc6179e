using UnityEngine;

/// <summary>
/// Clock for timed bike upgrades.
/// </summary>
public class DalneroClass_Timer : MonoBehaviour {

	public static DalneroClass_Timer instance;

	void Awake () {
		instance = this;
	}

	void OnDestroy () {
		instance = null;
	}

	/// <summary>
	/// Now, in whole seconds, on the same scale as GameData_.startSaleTime.
	/// </summary>
	public long StartCountTime ()
	{
		return System.DateTime.Now.Ticks / 10000000L;
	}
}
