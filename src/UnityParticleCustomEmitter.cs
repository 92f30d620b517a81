/*
 * Holds settings and working state for emitting from a Unity particle system: per-second and
 * per-unit rates, an emitting switch, gravity bounds, and previous position, collision and scale
 * values. There is no behavior here.
 */
using UnityEngine;

public class UnityParticleCustomEmitter : MonoBehaviour
{
	[Header("Particles")]
	public ParticleSystem theParticles;

	[Header("Rate")]
	public float particlesPerSecond;

	public float particlesPerUnit;

	[Header("Setting")]
	public bool isEmitting;

	[Header("Editor")]
	public bool isEditor;

	public float gravityMin;

	public float gravityMax;

	public Vector3 previousPosition;

	public float ppsTicker;

	public float ppsTimer;

	public int ppsTempAmt;

	public float ppuTempMag;

	public float ppuTempAmt;

	public Vector3 ppuTempDPos;

	public bool previousCollisions;

	public int previousCollisionQuality;

	public bool originalHasCollisions;

	public bool chosenOne;

	public float ppsSetting;

	public Vector3 headingPreviousPosition;

	public Vector3 previousLossyScale;
}
