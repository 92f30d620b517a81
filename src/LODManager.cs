using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Level of detail of the level's blocks: collects the block meshes to combine, and automatic LOD
/// can be held off while a level is being built.
/// </summary>
public class LODManager : MonoBehaviour
{
	public bool dynamicallyAdjustLOD = true;

	public string configuration;

	public List<MeshFilter> meshQueue = new List<MeshFilter>();

	public void Configure(string configurationName, int expectedMeshes)
	{
		configuration = configurationName;
		meshQueue.Capacity = Mathf.Max(meshQueue.Capacity, expectedMeshes);
	}

	public void AddMeshesToQueue(List<MeshFilter> meshes)
	{
		meshQueue.AddRange(meshes);
	}
}
