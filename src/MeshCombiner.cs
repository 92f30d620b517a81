/*
 * Scatters amountOfTreesToPlace copies of treeToCopy over this mesh's vertices, copy i on vertex i
 * modulo the vertex count, each facing a random direction. It then merges every child mesh,
 * including its own, into a new mesh and hides the sources.
 */
using UnityEngine;

public class MeshCombiner : MonoBehaviour
{
	[Header("TestSetup")]
	public Transform treeToCopy;

	public int amountOfTreesToPlace;

	public float radius;

	public void Start()
	{
		for (int i = 0; i < amountOfTreesToPlace; i++)
		{
			Vector3 forward = Random.onUnitSphere * radius;
			Object.Instantiate(treeToCopy, GetComponent<MeshFilter>().mesh.vertices[i % GetComponent<MeshFilter>().mesh.vertices.Length], Quaternion.LookRotation(forward)).parent = base.transform;
		}
		MeshFilter[] componentsInChildren = GetComponentsInChildren<MeshFilter>();
		Mesh mesh = (GetComponent<MeshFilter>().mesh = new Mesh());
		CombineInstance[] array3 = new CombineInstance[componentsInChildren.Length];
		for (int i = 0; i < componentsInChildren.Length; i++)
		{
			array3[i].mesh = componentsInChildren[i].sharedMesh;
			array3[i].transform = componentsInChildren[i].transform.localToWorldMatrix;
			componentsInChildren[i].gameObject.SetActive(value: false);
		}
		mesh.CombineMeshes(array3, mergeSubMeshes: true, useMatrices: true);
		GetComponent<MeshRenderer>().material = treeToCopy.GetComponentInChildren<MeshRenderer>().sharedMaterial;
		// The merge loop also deactivated this object through its own filter, so it is switched
		// back on here.
		base.transform.gameObject.SetActive(value: true);
	}

	public void Update()
	{
	}
}
