/*
 * Holds a rotation velocity, flip-following settings, an initial position and flags. Fan's rotator
 * field refers to this type.
 */
using UnityEngine;

public class RotateThingBigly : MonoBehaviour
{
	public Rigidbody rb;

	public Vector3 velocity;

	public bool invertWhenFlipped;

	public Transform transformToFollowFlip;

	public Vector3 initialPosition;

	public GameMaster master;

	public bool fanFixLoadingShit;

	public bool chosenOne;
}
