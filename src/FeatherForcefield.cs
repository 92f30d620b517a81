/*
 * Holds settings for a feather forcefield block: a local direction with velocity and damping, a
 * per-collider BoosterFirePointer cache like Fan's, mesh and material references, and lists for
 * feather particles. Only fields are declared.
 */
using System.Collections.Generic;
using UnityEngine;

public class FeatherForcefield : MonoBehaviour
{
	public Vector3 localDirection;

	public float velocity;

	public float damping;

	/// <summary>
	/// Unity does not serialize dictionaries, so this stays null unless code assigns it.
	/// </summary>
	public Dictionary<int, BoosterFirePointer> boostPointers;

	public MeshFilter blockMesh;

	public MeshRenderer blockRenderer;

	public Material featherForceFieldMaterial;

	public Transform feathersParent;

	public Transform block;

	public Transform selector;

	public Vector3 particleRotationVelocity;

	public Transform featherParticlePrefab;

	public Material featherParticleMaterial;

	public int particlesPerVolume;

	public List<Transform> particlesList;

	public List<Vector3> particlesOriginalPositions;

	public List<float> randomTimeOffset;

	public CheckpointGlowController glower;

	public float heighttt;

	public Vector3 boosterDirection;

	public float angleDot;

	public float kmhRelativeToBooster;

	public float kmhChecker;

	public float directionDot;

	public float[] sizes;

	public float[] cumulativeSizes;

	public float total;
}
