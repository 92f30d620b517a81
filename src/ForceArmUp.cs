/*
 * Holds a single Rigidbody reference and declares nothing else.
 */
using UnityEngine;

public class ForceArmUp : MonoBehaviour
{
	public Rigidbody rb;
}
