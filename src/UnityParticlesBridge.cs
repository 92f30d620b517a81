using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Links a set of Unity particle systems and custom emitters to one GeneralParticles type.
/// </summary>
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

	/// <summary>
	/// When set, the count is split across the listed systems.
	/// </summary>
	public bool divideCountByListLength;

	public bool chosenOne;

	[Header("Editor")]
	public float gravityMin;

	public float gravityMax;
}
