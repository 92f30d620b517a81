/*
 * Groups Unity particle systems and custom emitters behind one start call and one stop call,
 * alongside emission settings for a particle type. ps_start plays every listed system and sets
 * each emitter's isEmitting, and ps_stop reverses both.
 */
using System.Collections.Generic;
using UnityEngine;

public class UnityParticlesBridge : MonoBehaviour
{
	[Header("Assign")]
	public List<ParticleSystem> allParticleSystems;

	public List<UnityParticleCustomEmitter> customEmitters;

	[Header("Settings")]
	public GeneralParticles.ParticleType thisParticleType;

	public float particlesPerSecond;

	public float particlesPerUnit;

	public bool enableParticlesByDefault;

	public bool divideCountByListLength;

	public bool chosenOne;

	[Header("Editor")]
	public float gravityMin;

	public float gravityMax;

	/// <summary>
	/// Starts every listed particle system and custom emitter.
	/// </summary>
	public void ps_start()
	{
		// Empty lists do nothing, but every entry must be assigned because each element is used
		// directly.
		foreach (ParticleSystem particleSystem in allParticleSystems)
		{
			particleSystem.Play();
		}
		foreach (UnityParticleCustomEmitter emitter in customEmitters)
		{
			emitter.isEmitting = true;
		}
	}

	/// <summary>
	/// This mirrors ps_start. By default ParticleSystem.Stop only halts emission, so particles
	/// already alive finish their lifetime.
	/// </summary>
	public void ps_stop()
	{
		foreach (ParticleSystem particleSystem in allParticleSystems)
		{
			particleSystem.Stop();
		}
		foreach (UnityParticleCustomEmitter emitter in customEmitters)
		{
			emitter.isEmitting = false;
		}
	}
}
