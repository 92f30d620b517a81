/*
 * Holds a custom particle spawner, a Unity particle system, count bounds and a flag.
 */
using UnityEngine;

public class TestParticleSystemsOneShot : MonoBehaviour
{
	public GeneralParticles zenneraParticles;

	public ParticleSystem unityParticles;

	public int particlesMin;

	public int particlesMax;

	public bool onlyPlay;
}
