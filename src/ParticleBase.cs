/*
 * Holds the state of one particle object: its spawner and pool index, timers, scales, trail
 * settings, physics parts and a bubble-pop phase. There is no behavior here.
 */
using System.Collections.Generic;
using UnityEngine;

public class ParticleBase : MonoBehaviour
{
	public GeneralParticles particleSpawner;

	public int poolIndex;

	public float timer;

	public float ticker;

	public Vector3 originalScale;

	public TrailRenderer trail;

	public float trailStartWidthMultiplier;

	public Vector3 spawnedScale;

	public AnimationCurve sizeOverLifetime;

	public Vector4 transparent;

	public bool overrideTrailColor;

	[Header("Assign This")]
	public List<Collider> colliders;

	public Rigidbody rb;

	public MeshRenderer rend;

	[Header("BubblePop Mechanics")]
	public bool showBubblePopBeforeDisable;

	public bool isCurrentlyShowingBubblePop;

	public float timetToShowBubblePop;

	public GameObject bubbleUnPopped;

	public GameObject bubblePopped;

	public List<MeshRenderer> rends;

	public float scaleBubblePopUpToMultiplier;

	public float scaleOnPopStart;

	public bool copyColor;
}
