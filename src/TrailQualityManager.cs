/*
 * Holds a trail, its quality preset (fan, sparks or player) and a previous multiplier.
 */
using UnityEngine;

public class TrailQualityManager : MonoBehaviour
{
	public TrailRenderer trail;

	public TrailQualityPreset quality;

	public float previousQualityMultiplier;

	public enum TrailQualityPreset
	{
		Fan,
		Sparks,
		Player
	}
}
