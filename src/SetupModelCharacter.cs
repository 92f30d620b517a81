using System.Collections.Generic;
using FMODUnity;
using UnityEngine;

/// <summary>
/// Holds the renderers and hat anchor for a character model; the car setup method has no body.
/// </summary>
public class SetupModelCharacter : MonoBehaviour
{
	public PlayerManager manager;

	public List<MeshRenderer> limbs;

	public SkinnedMeshRenderer character;

	public MeshRenderer soapbox;

	public Transform hatParent;

	public GameObject theHat;

	public void Awake()
	{
	}

	public void DoCarSetup(Object_Soapbox newZeepkist, HatValues newHat, CosmeticColor newColor)
	{
	}
}
