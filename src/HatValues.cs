/*
 * Describes a hat cosmetic: its particles, a display offset or preset override, and a lock
 * renderer. Copy makes an inactive clone linked to its source, and ApplyHat passes this hat to
 * SetupModelHat.
 */
using System.Collections.Generic;
using UnityEngine;
public class HatValues : CosmeticItemBase
{
	public enum PresetOffsetEnum
	{
		None,
		Tophat,
		Pion,
		RegularHat,
		PumpkinGlasses
	}

	[Header("Particles")]
	public List<UnityParticlesBridge> unityParticles;

	[SerializeField]
	[Header("Display Offset ◀️◀️◀️")]
	public float displayOffset;

	public PresetOffsetEnum overridePreset;

	[Header("Lock")]
	public Renderer lockRenderer;

	/// <summary>
	/// An inactive clone that remembers this item as its original.
	/// </summary>
	public HatValues Copy()
	{
		HatValues copy = Instantiate(this);
		// The clone's item points back to this asset.
		copy.item = this;
		// The clone is deactivated at once, so it stays hidden until the caller activates it.
		copy.gameObject.SetActive(false);
		return copy;
	}

	public void ApplyHat(SetupModelHat target, bool showLock, bool useDisplayOffset)
	{
		target.ApplyHat(this, showLock, useDisplayOffset);
	}
}
