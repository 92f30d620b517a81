/*
 * Wraps a chain of cubic Bézier points and hands sampling to the static Bezier helpers.
 * FetchVariables maps a whole-chain t to a segment and a local t, and GetPointLocalised evaluates
 * that segment.
 */
using UnityEngine;

public partial class BezierCurve : MonoBehaviour {
    public Vector3[] points;

    public Vector3 GetPoint(float t) {
        int curve;
        float localT;
        this.FetchVariables(t, out curve, out localT);
        return this.GetPointLocalised(curve, localT);
    }

    public Vector3 GetVelocity(float t) {
        int curve;
        float localT;
        this.FetchVariables(t, out curve, out localT);
        // A forward difference over 0.0005 of local t; at t of 1 or more the nudged t is clamped
        // back to 1, so velocity and direction come out zero.
        return (this.GetPointLocalised(curve, localT + 0.0005f) - this.GetPointLocalised(curve, localT)) / 0.0005f;
    }

    public Vector3 GetDirection(float t) {
        return this.GetVelocity(t).normalized;
    }

    public void Reset() {
        // Nine points give (9-1)/3 = 2 segments, which use points 0 to 6.
        this.points = new Vector3[9];
    }

    public void FetchVariables(float t, out int curve, out float localT) {
        Bezier.FetchVariables(this.points, t, out curve, out localT);
    }

    public Vector3 GetPointLocalised(int curve, float localT) {
        return Bezier.GetPointLocalised(this.points, curve, localT);
    }
}
