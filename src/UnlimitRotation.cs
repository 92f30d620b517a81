/*
 * Needs a Rigidbody on its object and holds a maxAngularVelocity value set in the inspector.
 */
using UnityEngine;

/// <summary>
/// Unity adds a Rigidbody when this component is added, and it blocks removing the Rigidbody while
/// this component is present.
/// </summary>
[RequireComponent(typeof(Rigidbody))]
public class UnlimitRotation : MonoBehaviour
{
	public void Start()
	{
	}

	public float maxAngularVelocity;
}
