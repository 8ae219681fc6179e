using UnityEngine;

/// <summary>
/// One track of DalneroClass_TrackData.All_Track: the Resources names to load, where to put the
/// track, the minimap and the UI camera, and the start grid. The "null" string means none.
/// </summary>
public class TrackInfo
{
	/// <summary>Prefab track/name.</summary>
	public string name;
	public string extraCollider;
	public string highLoad;
	public string miniMapName;
	public Vector3 pos;
	public Vector3 angle;
	public string lightMapName;
	public string lightProbes;
	public string skyBoxName;
	/// <summary>Not read by the scripts.</summary>
	public Color fogColor;
	/// <summary>AIWayPoints/M, L and R + wayPointName.</summary>
	public string wayPointName;
	public Vector3 mapPos;
	public Vector3 mapAngle;
	public Vector3 uiCameraPos;
	public Vector3 uiCameraAngle;
	/// <summary>Riders on the grid, at most 6.</summary>
	public int motoNum;
	/// <summary>RenderSettings.ambientLight.</summary>
	public Color renderColor;
	public Vector3[] motoPos;
	public Vector3[] motoAngle;
	/// <summary>true for an AI slot, false for the player's.</summary>
	public bool[] isAI;
	/// <summary>The lane each grid slot's AI starts on.</summary>
	public CurrentRoad[] curRoad;

	public TrackInfo (string name, string extraCollider, string highLoad, string miniMapName, Vector3 pos, Vector3 angle,
	                  string lightMapName, string lightProbes, string skyBoxName, Color fogColor, string wayPointName,
	                  Vector3 mapPos, Vector3 mapAngle, Vector3 uiCameraPos, Vector3 uiCameraAngle, int motoNum,
	                  Color renderColor, Vector3[] motoPos, Vector3[] motoAngle, bool[] isAI, CurrentRoad[] curRoad)
	{
		this.name = name;
		this.extraCollider = extraCollider;
		this.highLoad = highLoad;
		this.miniMapName = miniMapName;
		this.pos = pos;
		this.angle = angle;
		this.lightMapName = lightMapName;
		this.lightProbes = lightProbes;
		this.skyBoxName = skyBoxName;
		this.fogColor = fogColor;
		this.wayPointName = wayPointName;
		this.mapPos = mapPos;
		this.mapAngle = mapAngle;
		this.uiCameraPos = uiCameraPos;
		this.uiCameraAngle = uiCameraAngle;
		this.motoNum = motoNum;
		this.renderColor = renderColor;
		this.motoPos = motoPos;
		this.motoAngle = motoAngle;
		this.isAI = isAI;
		this.curRoad = curRoad;
	}
}
