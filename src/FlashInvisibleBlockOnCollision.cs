/*
 * Stores a renderer, a default and a temporary material, flash timing values, a base alpha and an
 * allow flag, with only fields declared.
 */
using UnityEngine;

public class FlashInvisibleBlockOnCollision : MonoBehaviour
{
	public Renderer rend;

	public Material defaultMaterial;

	public Material tempMaterial;

	public float flashTimer;

	public float ticker;

	public float baseAlpha;

	public bool allow;
}
