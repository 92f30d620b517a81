/*
 * Holds a car controller, front and back transforms, a length, a strength and a layer mask.
 */
using UnityEngine;

public class DynamicRotator : MonoBehaviour
{
	public New_ControlCar cc;

	public Transform front;

	public Transform back;

	public float length;

	public float strenght;

	public LayerMask layerMask;
}
