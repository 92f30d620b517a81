using UnityEngine;

/// <summary>
/// The volumetric lighting profile every volumetric light of the level uses.
/// </summary>
public static class HXVolumetricLighting
{
	public static ScriptableObject globalProfile;
}
