using UnityEngine;

/// <summary>
/// A breakable part of the soapbox, reporting to the car's damage script; a part with a dead
/// ragdoll swaps in that object when it breaks.
/// </summary>
public class DamagePart : MonoBehaviour
{
	public DamageCarScript manager;

	public bool deadRagdoll;

	public GameObject part;
}
