using UnityEngine;
using UnityEngine.Serialization;
using System.Collections.Generic;

/// <summary>
/// Skid marks of the player's rear wheel. MotoController_ starts a mark when braking at speed, adds
/// a cross-section every markSectionLength metres (counting markSectionCount itself) and stops it
/// on release. Each mark is a strip mesh of its own; reset removes them all.
/// </summary>
public class DalneroClass_BrakeStria : MonoBehaviour
{
	public static DalneroClass_BrakeStria instance;

	/// <summary>
	/// A mark is being drawn.
	/// </summary>
	[HideInInspector]
	public bool hasInitMesh;
	[HideInInspector]
	public int markSectionCount;

	[FormerlySerializedAs("sectionLength")]
	public float markSectionLength = 0.5f;
	[FormerlySerializedAs("markWidth")]
	public float markWidth_ = 0.2f;
	/// <summary>
	/// A mark stops growing after this many sections.
	/// </summary>
	[FormerlySerializedAs("maxSection")]
	public int maxSectionCount = 100;
	[FormerlySerializedAs("markMat")]
	public Material markMaterial;

	private Mesh markMesh;
	private List<Vector3> vertices = new List<Vector3>();

	void Awake()
	{
		instance = this;
	}

	void OnDestroy()
	{
		instance = null;
	}

	public void initMesh()
	{
		GameObject mark = new GameObject("brakeMark");
		mark.transform.parent = transform;
		markMesh = mark.AddComponent<MeshFilter>().mesh;
		mark.AddComponent<MeshRenderer>().material = markMaterial;
		vertices.Clear();
		markSectionCount = 0;
		hasInitMesh = true;
	}

	/// <summary>
	/// The two edges of the mark at point, across the wheel; lifted a little off the road.
	/// </summary>
	public void addPoint(Vector3 point, Vector3 sidewaysDir)
	{
		if (!hasInitMesh || markSectionCount >= maxSectionCount)
		{
			return;
		}
		Vector3 half = sidewaysDir.normalized * markWidth_ * 0.5f;
		vertices.Add(point + half + Vector3.up * 0.02f);
		vertices.Add(point - half + Vector3.up * 0.02f);
	}

	public void updateMesh()
	{
		if (!hasInitMesh)
		{
			return;
		}
		int sections = vertices.Count / 2;
		Vector2[] uv = new Vector2[vertices.Count];
		int[] triangles = new int[Mathf.Max(sections - 1, 0) * 6];
		for (int i = 0; i < sections; i++)
		{
			uv[i * 2] = new Vector2(0, i);
			uv[i * 2 + 1] = new Vector2(1, i);
			if (i > 0)
			{
				int t = (i - 1) * 6, v = (i - 1) * 2;
				triangles[t] = v;
				triangles[t + 1] = v + 2;
				triangles[t + 2] = v + 1;
				triangles[t + 3] = v + 1;
				triangles[t + 4] = v + 2;
				triangles[t + 5] = v + 3;
			}
		}
		markMesh.Clear();
		markMesh.vertices = vertices.ToArray();
		markMesh.uv = uv;
		markMesh.triangles = triangles;
	}

	public void stopUpdate()
	{
		hasInitMesh = false;
	}

	public void reset()
	{
		foreach (Transform mark in transform)
		{
			Destroy(mark.gameObject);
		}
		stopUpdate();
		markSectionCount = 0;
		vertices.Clear();
	}
}
