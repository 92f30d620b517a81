using System;
using UnityEngine;

/// <summary>
/// One keyframe of a moving block: when, where, how it is turned and how it moves there.
/// </summary>
[Serializable]
public class KeyframableValues
{
	public enum Interpolate
	{
		Linear,
		Smooth
	}

	public Interpolate interpolation;

	public float time;

	public Vector3 pos;

	public Quaternion rot;
}
