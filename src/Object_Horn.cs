/*
 * Describes a horn cosmetic: its sound type, tone, one-shot flag and preview model.
 */
using UnityEngine;
public class Object_Horn : CosmeticItemBase
{
	[Header("Horn")]
	public FMOD_HornsIndex.HornType hornType;

	public int tone;

	public bool currentHornIsOneShot;

	public MeshRenderer previewHornModel;
}
