/*
 * Holds a force value, a particle system and a ticker, all public fields set from the inspector.
 */
using UnityEngine;

public class ZaagbladCollision : MonoBehaviour
{
	public void Update()
	{
	}

	public void OnCollisionEnter(Collision collision)
	{
	}

	public float GetTrailVertexDistance()
	{
		return 0f;
	}

	public float force;

	public ParticleSystem zaagbladParticles;

	public float ticker;
}
