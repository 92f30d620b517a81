/*
 * Swaps the materials of four colour groups of gizmo renderers between an opaque state, a fully
 * transparent state and a fade state. isTransparent and scaledTransparent record the current
 * state, so SetTransparent and SetOpaque only reassign materials when the state changes or an
 * override is passed. SetFadeTransparency reapplies on every call while fading. Start forces the
 * opaque state once through didStart.
 */
using System.Collections.Generic;
using UnityEngine;

public class LEV_ColorMotherGizmo : MonoBehaviour
{
	public List<MeshRenderer> redRenderers;

	public List<MeshRenderer> blueRenderers;

	public List<MeshRenderer> greenRenderers;

	public List<MeshRenderer> magentaRenderers;

	public List<LEV_SingleGizmo> singleGizmos;

	public Material redOpaque;

	public Material redTransparent_fade;

	public Material redTransparent;

	public Material blueOpaque;

	public Material blueTransparent_fade;

	public Material blueTransparent;

	public Material greenOpaque;

	public Material greenTransparent_fade;

	public Material greenTransparent;

	public Material magentaOpaque;

	public Material magentaTransparent_fade;

	public Material magentaTransparent;

	[Header("Debug")]
	public bool isTransparent;

	/// <summary>
	/// Lets the first SetOpaque call run even though neither transparency flag is set yet.
	/// </summary>
	public bool didStart;

	public bool scaledTransparent;

	public float debugOneToZero;

	public float prevOneToZero;

	public void Start()
	{
		SetOpaque();
	}

	public void SetFadeTransparency(float OneToZero)
	{
		// Runs from the opaque state or while already fading; after SetTransparent it is ignored
		// until SetOpaque runs.
		if (!isTransparent || scaledTransparent)
		{
			scaledTransparent = true;
			debugOneToZero = OneToZero;
			foreach (MeshRenderer redRenderer in redRenderers)
			{
				// Fading renderers cast no shadows. SetTransparent leaves the shadow mode as it
				// is, and only SetOpaque turns shadows back on.
				redRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
				redRenderer.material = redTransparent_fade;
				// The two fade values are complementary: OneToZero 0.25 sets _Aux1 to 0.75 and
				// _Aux2 to 0.25. They are set on the group's fade material field once per
				// renderer, each time with the same values.
				redTransparent_fade.SetFloat("_Aux1", 1f - OneToZero);
				redTransparent_fade.SetFloat("_Aux2", OneToZero);
			}
			foreach (MeshRenderer blueRenderer in blueRenderers)
			{
				blueRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
				blueRenderer.material = blueTransparent_fade;
				blueTransparent_fade.SetFloat("_Aux1", 1f - OneToZero);
				blueTransparent_fade.SetFloat("_Aux2", OneToZero);
			}
			foreach (MeshRenderer greenRenderer in greenRenderers)
			{
				greenRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
				greenRenderer.material = greenTransparent_fade;
				greenTransparent_fade.SetFloat("_Aux1", 1f - OneToZero);
				greenTransparent_fade.SetFloat("_Aux2", OneToZero);
			}
			foreach (MeshRenderer magentaRenderer in magentaRenderers)
			{
				magentaRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
				magentaRenderer.material = magentaTransparent_fade;
				magentaTransparent_fade.SetFloat("_Aux1", 1f - OneToZero);
				magentaTransparent_fade.SetFloat("_Aux2", OneToZero);
			}
		}
	}

	public void SetTransparent(bool overrideThing = false)
	{
		// overrideThing reapplies the transparent materials even when the gizmo is already
		// transparent.
		if (!isTransparent || overrideThing)
		{
			isTransparent = true;
			scaledTransparent = false;
			foreach (MeshRenderer redRenderer in redRenderers)
			{
				redRenderer.material = redTransparent;
			}
			foreach (MeshRenderer blueRenderer in blueRenderers)
			{
				blueRenderer.material = blueTransparent;
			}
			foreach (MeshRenderer greenRenderer in greenRenderers)
			{
				greenRenderer.material = greenTransparent;
			}
			foreach (MeshRenderer magentaRenderer in magentaRenderers)
			{
				magentaRenderer.material = magentaTransparent;
			}
		}
	}

	public void SetOpaque(bool overrideThing = false)
	{
		// Applies on the first call, from either transparent state, or when forced.
		if (!didStart || isTransparent || scaledTransparent || overrideThing)
		{
			didStart = true;
			isTransparent = false;
			scaledTransparent = false;
			foreach (MeshRenderer redRenderer in redRenderers)
			{
				redRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.On;
				redRenderer.material = redOpaque;
			}
			foreach (MeshRenderer blueRenderer in blueRenderers)
			{
				blueRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.On;
				blueRenderer.material = blueOpaque;
			}
			foreach (MeshRenderer greenRenderer in greenRenderers)
			{
				greenRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.On;
				greenRenderer.material = greenOpaque;
			}
			foreach (MeshRenderer magentaRenderer in magentaRenderers)
			{
				magentaRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.On;
				magentaRenderer.material = magentaOpaque;
			}
		}
	}
}
