/*
 * Holds a rotation amount and a Rigidbody, with only these two fields declared.
 */
using UnityEngine;

public class RandomRotationOnCollision : MonoBehaviour
{
	public float amount;

	public Rigidbody rb;
}
