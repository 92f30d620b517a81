/*
 * Collects references for a launched car: its Rigidbody, a speedRange pair, a position Transform,
 * a hasDied flag, three particle systems, wheel and axle lists, and under the Ragdoll header, hat,
 * glasses and six body-part Rigidbodies. Only fields are declared.
 */
using System.Collections.Generic;
using UnityEngine;

public class IntroSceneLauncher : MonoBehaviour
{
	public Rigidbody rb;

	public Vector2 speedRange;

	public Transform position;

	public bool hasDied;

	public ParticleSystem poof;

	public ParticleSystem nutsNbolts;

	public ParticleSystem nutsNbolts_chrome;

	public List<GameObject> wheels;

	public List<GameObject> axles;

	[Header("Ragdoll")]
	public HatValues hat_ragdoll;

	public HatValues glasses_ragdoll;

	public GameObject carRagdoll;

	public Transform ragdollTransform;

	public Rigidbody leftLegRB;

	public Rigidbody rightLegRB;

	public Rigidbody leftArmRB;

	public Rigidbody rightArmRB;

	public Rigidbody topRB;

	public Rigidbody bottomRB;
}
