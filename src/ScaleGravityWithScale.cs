/*
 * Holds one particle system reference, with no behavior here.
 */
using UnityEngine;

public class ScaleGravityWithScale : MonoBehaviour
{
	public ParticleSystem theParticleSystem;
}
