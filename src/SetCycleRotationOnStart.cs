using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Stores block properties, a cycle offset, the transforms to rotate with their Euler angles, an
/// axis and a debounce flag.
/// </summary>
public class SetCycleRotationOnStart : MonoBehaviour
{
	public GameMaster master;

	public BlockProperties properties;

	public BlockEdit_CycleOffset cycle;

	public List<Transform> bodiesToRotate;

	public List<Vector3> bodyEulers;

	public Vector3 axis;

	public bool debounce;
}
