using UnityEngine;

/// <summary>
/// Road spline made of cubic segments (points 0-3, 3-6, ...), with the road, start and end objects
/// that a SplineWalker shows and hides. With i = -1, t runs over the whole spline; otherwise t runs
/// over segment i alone.
/// </summary>
public class BezierSpline : MonoBehaviour
{
	public Vector3[] points;

	public GameObject road;

	public GameObject start;

	public GameObject end;

	public Vector3 GetPoint(float t, int i)
	{
		int p = this.GetSegmentStart(ref t, i);
		return Bezier.GetPoint(this.points[p], this.points[p + 1], this.points[p + 2], this.points[p + 3], t);
	}

	public Vector3 GetVelocity(float t, int i)
	{
		int p = this.GetSegmentStart(ref t, i);
		return Bezier.GetFirstDerivative(this.points[p], this.points[p + 1], this.points[p + 2], this.points[p + 3], t);
	}

	public Vector3 GetDirection(float t, int i)
	{
		return this.GetVelocity(t, i).normalized;
	}

	/// <summary>
	/// Index of the segment's first point; for i = -1 it also turns t into the segment's own t, and
	/// t = 1 is the end of the last segment.
	/// </summary>
	public int GetSegmentStart(ref float t, int i)
	{
		if (i == -1)
		{
			int count = (this.points.Length - 1) / 3;
			t = Mathf.Clamp01(t) * count;
			i = Mathf.Min((int)t, count - 1);
			t -= i;
		}
		return i * 3;
	}
}
