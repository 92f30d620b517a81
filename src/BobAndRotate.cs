/*
 * Stores an angle, a bob speed and a maximum bob, with no behavior.
 */
using UnityEngine;

public class BobAndRotate : MonoBehaviour
{
	public float angle;

	public float bobSpeed;

	public float maxBob;
}
