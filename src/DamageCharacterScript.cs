/*
 * Holds the driver's damage state and the references a death can use: ragdoll bodies and
 * renderers, colliders and physic materials, hat and glasses, and ghost settings. It has no
 * methods, so other components read and write its fields, as BlowUp on the car does when it sets
 * isdead and currentDeathReason.
 */
using System.Collections.Generic;
using UnityEngine;

public class DamageCharacterScript : MonoBehaviour
{
	/// <summary>
	/// Death causes. Code stores one of these by its name string, not by its value, as BlowUp does
	/// with ToString.
	/// </summary>
	public enum DeathReasonEnum
	{
		Gameplay_Crashed,
		Gameplay_Death_Eye,
		Gameplay_Death_Ghost,
		Gameplay_Death_Sticky,
		Gameplay_Death_FoundFootage,
		Gameplay_Death_KillBlock
	}

	public PlayerManager manager;

	public GameMaster master;

	public New_ControlCar cc;

	public Transform character;

	public Transform head;

	public Rigidbody rb;

	public MeshCollider soapBoxCollider;

	public PhysicMaterial crashBoxMaterial;

	public PhysicMaterial crashHatMaterial;

	public Collider topCollider;

	public List<Collider> collidersChangeMaterial;

	public PhysicMaterial changeToThis;

	public HatValues hat;

	public HatValues glasses;

	public ParticleSystem poof;

	public Lookat lookatScript;

	public MeshRenderer fakeLegR;

	public MeshRenderer fakeLegL;

	/// <summary>
	/// BlowUp sets this to true when the soapbox is destroyed.
	/// </summary>
	public bool isdead;

	public Collider deadTop;

	public bool externalDamageDisabled;

	public Transform ragdollTransform;

	public Rigidbody leftLegRB;

	public Rigidbody rightLegRB;

	public Rigidbody leftArmRB;

	public Rigidbody rightArmRB;

	public Rigidbody topRB;

	public Rigidbody bottomRB;

	public List<Renderer> ragdollBodyRends;

	public Material ghostMaterial;

	public float ghostDrag;

	public Vector3 ghostGravity;

	/// <summary>
	/// Holds a DeathReasonEnum name, which BlowUp also passes to SetLocalDeadResults.
	/// </summary>
	public string currentDeathReason;
}
