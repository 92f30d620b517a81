using UnityEngine;

/// <summary>
/// Model spring suspension: spring strength, damping, wheel radius and layer-filtered raycasts.
/// </summary>
public class ModelSuspension : MonoBehaviour
{
	public Rigidbody rb;

	[Header("Suspension")]
	public bool chosenOne;

	public float suspensionLength;

	public float wheelRadius;

	public float springStrength;

	public float dampingCoefficient;

	public LayerMask layerMask;

	public Vector3 hitPoint;

	public RaycastHit hit;

	/// <summary>
	/// Previous and current hit positions are kept so the damping term can use their change between
	/// steps.
	/// </summary>
	public float previousHitPosition;

	public float currentHitPosition;

	public float depression;

	public float animationDepression;

	/// <summary>
	/// When set, the animation depression is used in place of the raycast depression.
	/// </summary>
	public bool useAnimationDepression;

	public float suspensionForce;

	public float delta;

	/// <summary>
	/// Cosine values scale the suspension by the angle between surfaces, adjusted by the
	/// multiplier.
	/// </summary>
	public float cosineDegrees;

	public float cosine;

	public float cosineMultiplier;

	[Header("Model")]
	public Transform wheelModel;

	public Transform posModel;

	/// <summary>
	/// The suspension that does the raycasting for the whole model.
	/// </summary>
	public ModelSuspension carModel;

	/// <summary>
	/// Length of the spring at rest.
	/// </summary>
	public float restLength
	{
		get { return suspensionLength; }
	}

	public float radius
	{
		get { return wheelRadius; }
	}

	public Vector3 position
	{
		get { return transform.position; }
	}

	/// <summary>
	/// The layer mask of the named layer.
	/// </summary>
	public int GetLayer(string layerName)
	{
		return LayerMask.GetMask(layerName);
	}
}
