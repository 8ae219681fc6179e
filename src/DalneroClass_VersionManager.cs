/*
 * Holds role and motorbike texture arrays for other scripts through a static instance set in
 * Awake; the last instance to wake replaces earlier ones.
 */
using UnityEngine;
using UnityEngine.Serialization;

public class DalneroClass_VersionManager : MonoBehaviour {

	/// <summary>
	/// 缓存的所有的角色材质
	/// </summary>
    [FormerlySerializedAs("allRoleTex")]public Texture2D[] AllTexRole_;

	/// <summary>
	/// 缓存的所有的摩托车材质
	/// </summary>
	[FormerlySerializedAs("allMotoTex")]public Texture2D[] AllTexMoto;

	private static DalneroClass_VersionManager _instance;

	public static DalneroClass_VersionManager instance {
		get {
			return _instance;
		}
	}
	
	void Awake() {
		_instance = this;
	}

}
