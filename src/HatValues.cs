using System.Collections.Generic;
using UnityEngine;
public class HatValues : CosmeticItemBase
{
	/// <summary>
	/// Named offset presets; None keeps displayOffset as set.
	/// </summary>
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

	/// <summary>
	/// Already public, so SerializeField changes nothing here.
	/// </summary>
	[SerializeField]
	[Header("Display Offset ◀️◀️◀️")]
	public float displayOffset;

	public PresetOffsetEnum overridePreset;

	[Header("Lock")]
	public Renderer lockRenderer;
}
