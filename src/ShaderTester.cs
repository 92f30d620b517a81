/*
 * Holds lists of objects and materials, a float named big and an object count, all set in the
 * inspector.
 */
using System.Collections.Generic;
using UnityEngine;

public class ShaderTester : MonoBehaviour
{
	public void Start()
	{
	}

	public List<GameObject> objects;

	public List<Material> materials;

	public float big;

	public int amountOfObjects;
}
