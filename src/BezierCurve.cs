using UnityEngine;

public partial class BezierCurve : MonoBehaviour {
    public Vector3[] points;

    public Vector3 GetPoint(float t) {
        int num;
        float t2;
        this.FetchVariables(t, out num, out t2);
        return this.GetPointLocalised(num, t2);
    }

    public Vector3 GetVelocity(float t) {
        int num;
        float t2;
        this.FetchVariables(t, out num, out t2);
        // Forward difference over 0.0005 of the local parameter, not an exact derivative.
        return (this.GetPointLocalised(num, t2 + 0.0005f) - this.GetPointLocalised(num, t2)) / 0.0005f;
    }

    public Vector3 GetDirection(float t) {
        return this.GetVelocity(t).normalized;
    }

    public void Reset() {
        // Unity calls Reset in the editor when the component is added or reset; this gives nine
        // zeroed points.
        this.points = new Vector3[9];
    }

    /// <summary>
    /// Splits t over the cubic segments (points 0-3, 3-6, ...): curve is the segment and localT the
    /// place within it; t = 1 or more is the end of the last segment.
    /// </summary>
    public void FetchVariables(float t, out int curve, out float localT) {
        int count = (this.points.Length - 1) / 3;
        if (t >= 1f) {
            curve = count - 1;
            localT = 1f;
            return;
        }
        t = Mathf.Clamp01(t) * count;
        curve = (int)t;
        localT = t - curve;
    }

    /// <summary>
    /// Point at localT on one segment; a segment past the last one uses the last one.
    /// </summary>
    public Vector3 GetPointLocalised(int curve, float localT) {
        int i = Mathf.Min(curve * 3, this.points.Length - 4);
        return Bezier.GetPoint(this.points[i], this.points[i + 1], this.points[i + 2], this.points[i + 3], localT);
    }
}
