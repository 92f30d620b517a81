/*
 * Holds a car controller, a spark emitter and game object for each wheel, and emitters for the
 * bottom and top. It also holds side, bottom and top distances, a layer mask and a minimum speed.
 */
using UnityEngine;

public class GrindSparksManager : MonoBehaviour
{
	public New_ControlCar cc;

	public GameObject RRgameObject;

	public UnityParticlesBridge RRsparks;

	public GameObject LRgameObject;

	public UnityParticlesBridge LRsparks;

	public GameObject RFgameObject;

	public UnityParticlesBridge RFsparks;

	public GameObject LFgameObject;

	public UnityParticlesBridge LFsparks;

	public UnityParticlesBridge bottomSparks;

	public UnityParticlesBridge topSparks;

	public LayerMask layerMask;

	/// <summary>
	/// RaycastHit is a struct, so this field holds a copy of the hit data, not a reference to it.
	/// </summary>
	public RaycastHit hit;

	public Vector2 tempV2;

	public float velMag;

	public float sideDist;

	public float botDist;

	public float topDist;

	public float minVelMag;
}
