/*
 * Holds references and state for moving a ghost bogey between two points: a bogey and its target,
 * a ghost body with collider and joint, a lerp curve, cycle and velocity offsets, move-state
 * values and random ghost force and torque. Only fields are declared.
 */
using UnityEngine;

public class MoveGhostBogeyLinear : MonoBehaviour
{
	public GameMaster master;

	public Transform bogey;

	public Transform bogeyTarget;

	public Collider ghostCollider;

	public Rigidbody rb;

	public Rigidbody ghost;

	public ConfigurableJoint joint;

	public Transform point1;

	public Transform point2;

	public AnimationCurve lerpCurve;

	public BlockProperties properties;

	public BlockEdit_CycleOffset cycle;

	public BlockEdit_CycleOffset velocity;

	public bool debounce;

	public float defaultT;

	public float currentT;

	public int currentMoveState;

	public float randomGhostForce;

	public float randomGhostTorque;

	public float plsNoBug;

	public Vector3 ghostOffset;
}
