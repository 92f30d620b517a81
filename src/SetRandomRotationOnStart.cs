/*
 * Stores block properties, a list of transforms to rotate and an axis vector.
 */
using System.Collections.Generic;
using UnityEngine;

public class SetRandomRotationOnStart : MonoBehaviour
{
	public BlockProperties properties;

	public List<Transform> bodiesToRotate;

	public Vector3 axis;
}
