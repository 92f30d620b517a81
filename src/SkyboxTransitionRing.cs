/*
 * Holds a single Transform reference named pposition and has no methods.
 */
using UnityEngine;

public class SkyboxTransitionRing : MonoBehaviour
{
	public Transform pposition;
}
