/*
 * Holds a camera, a probe, a cubemap, two skybox materials, a flag and a decoration object.
 */
using UnityEngine;
using UnityEngine.Rendering;

public class v16ReflectionSkyboxTest : MonoBehaviour
{
	public Camera cubemapRenderer;

	public ReflectionProbe probe;

	public Cubemap cubemap;

	public Material regularSkybox;

	public Material reflectedSkybox;

	/// <summary>
	/// Changing this flag swaps no skybox here.
	/// </summary>
	public bool isReflected;

	public GameObject skyboxDeco;
}
