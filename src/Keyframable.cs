using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A block that moves along keyframes; currentTimeScale sets how fast it plays them.
/// </summary>
public class Keyframable : MonoBehaviour
{
	public float currentTimeScale = 1f;

	/// <summary>
	/// Seconds into the keyframes at which the block starts.
	/// </summary>
	public float startTime;

	public List<KeyframableValues> keyframes = new List<KeyframableValues>();

	/// <summary>
	/// Adds a keyframe; a local position is turned into world space first, and sort keeps the
	/// keyframes in time order.
	/// </summary>
	public void AddKeyframe(KeyframableValues.Interpolate interpolation, float time, Vector3 position, Vector3 eulerAngles, bool local, bool sort)
	{
		AddKeyframeValues(new KeyframableValues
		{
			interpolation = interpolation,
			time = time,
			pos = local ? transform.TransformPoint(position) : position,
			rot = Quaternion.Euler(eulerAngles)
		});
		if (sort)
		{
			keyframes.Sort((a, b) => a.time.CompareTo(b.time));
		}
	}

	/// <summary>
	/// Adds a copy of the values, so the caller may reuse its object.
	/// </summary>
	public void AddKeyframeValues(KeyframableValues values)
	{
		keyframes.Add(new KeyframableValues
		{
			interpolation = values.interpolation,
			time = values.time,
			pos = values.pos,
			rot = values.rot
		});
	}
}
