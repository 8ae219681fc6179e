using UnityEngine;

/// <summary>
/// Shows the current bike in the garage: a copy of that bike's display model, placed on the
/// garage's show platform. The models stay inactive in the scene; only the copy is seen, and
/// it is the object PublicMenu destroys when leaving the garage.
/// </summary>
public class DalneroClass_MotoShowManager : MonoBehaviour {

	public static DalneroClass_MotoShowManager instance;

	/// <summary>
	/// Display model for each bike id 0 to 6.
	/// </summary>
	public GameObject[] MotoModels = new GameObject[7];

	public Transform motoShowPlatform;

	/// <summary>
	/// The bike on the platform; set at run time only.
	/// </summary>
	[System.NonSerialized]
	public GameObject CurrentMoto;

	void Awake () {
		instance = this;
	}

	void OnDestroy () {
		instance = null;
	}

	/// <summary>
	/// Replaces whatever bike is shown (the garage's show and the back key reach here with the
	/// previous bike still on the platform) and paints it in the current colour.
	/// </summary>
	public void showMoto (int motoId)
	{
		HideCurMoto();
		CurrentMoto = Instantiate(MotoModels[motoId]) as GameObject;
		CurrentMoto.name = DalneroClass_MotoData.AllMoto[motoId].name;
		CurrentMoto.transform.parent = motoShowPlatform;
		CurrentMoto.transform.localPosition = Vector3.zero;
		CurrentMoto.transform.localEulerAngles = Vector3.zero;
		refreshMotoColor();
	}

	public void HideCurMoto ()
	{
		// A bike already destroyed (PublicMenu's back) compares equal to null.
		if (CurrentMoto != null) {
			Destroy(CurrentMoto);
		}
		CurrentMoto = null;
	}

	/// <summary>
	/// Paints the shown bike in WholeData.CurCorlourIndex (0 to 4).
	/// </summary>
	public void refreshMotoColor ()
	{
		foreach (MeshRenderer motoRenderer in CurrentMoto.GetComponentsInChildren<MeshRenderer>()) {
			motoRenderer.material.mainTexture = DalneroClass_VersionManager.instance.AllTexMoto[DalneroClass_WholeData.CurCorlourIndex];
		}
	}
}
