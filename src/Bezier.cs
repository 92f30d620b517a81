using UnityEngine;

public static class Bezier
{
	/// <summary>
	/// Splits t over the cubic segments of a chain of points (0-3, 3-6, ...): curve is the segment and
	/// localT the place within it; t = 1 or more is the end of the last segment.
	/// </summary>
	public static void FetchVariables(Vector3[] points, float t, out int curve, out float localT)
	{
		int count = (points.Length - 1) / 3;
		if (t >= 1f)
		{
			curve = count - 1;
			localT = 1f;
			return;
		}
		t = Mathf.Clamp01(t) * count;
		curve = (int)t;
		localT = t - curve;
	}

	/// <summary>
	/// Point at localT on one segment of the chain; a segment past the last one uses the last one.
	/// </summary>
	public static Vector3 GetPointLocalised(Vector3[] points, int curve, float localT)
	{
		int i = Mathf.Min(curve * 3, points.Length - 4);
		return GetPoint(points[i], points[i + 1], points[i + 2], points[i + 3], localT);
	}

	/// <summary>
	/// Quadratic Bézier; t is clamped to 0–1.
	/// </summary>
	public static Vector3 GetPoint(Vector3 p0, Vector3 p1, Vector3 p2, float t)
	{
		t = Mathf.Clamp01(t);
		float oneMinusT = 1f - t;
		return oneMinusT * oneMinusT * p0 + 2f * oneMinusT * t * p1 + t * t * p2;
	}


	/// <summary>
	/// Unlike the other methods, t is not clamped here.
	/// </summary>
	public static Vector3 GetFirstDerivative(Vector3 p0, Vector3 p1, Vector3 p2, float t)
	{
		return 2f * (1f - t) * (p1 - p0) + 2f * t * (p2 - p1);
	}


	/// <summary>
	/// Cubic Bernstein form; at t = 0.5 the weights are 1/8, 3/8, 3/8, 1/8.
	/// </summary>
	public static Vector3 GetPoint(Vector3 p0, Vector3 p1, Vector3 p2, Vector3 p3, float t)
	{
		t = Mathf.Clamp01(t);
		float oneMinusT = 1f - t;
		float tSquared = t * t;
		float oneMinusTSquared = oneMinusT * oneMinusT;
		float tCubed = tSquared * t;
		return oneMinusTSquared * oneMinusT * p0 + 3f * oneMinusTSquared * t * p1 + 3f * oneMinusT * tSquared * p2 + tCubed * p3;
	}


	public static Vector3 GetFirstDerivative(Vector3 p0, Vector3 p1, Vector3 p2, Vector3 p3, float t)
	{
		t = Mathf.Clamp01(t);
		float oneMinusT = 1f - t;
		return 3f * oneMinusT * oneMinusT * (p1 - p0) + 6f * oneMinusT * t * (p2 - p1) + 3f * t * t * (p3 - p2);
	}
}
