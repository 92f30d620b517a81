/*
 * Debug view for a BezierCurve2 that draws its four control points and handle lines, lays out its
 * arc-length bookmarks as a line along -z, and marks where GetClosestInterpolation lands for a
 * fixed point.
 */
using UnityEngine;

public class BezierTestDistance : MonoBehaviour
{
    public void OnDrawGizmos()
    {
        Debug.DrawRay(this.ourCurve.points[0], Vector3.up, Color.white);
        Debug.DrawRay(this.ourCurve.points[1], Vector3.up, Color.white);
        Debug.DrawRay(this.ourCurve.points[2], Vector3.up, Color.white);
        Debug.DrawRay(this.ourCurve.points[3], Vector3.up, Color.white);
        Debug.DrawLine(this.ourCurve.points[0], this.ourCurve.points[1], Color.white);
        Debug.DrawLine(this.ourCurve.points[2], this.ourCurve.points[3], Color.white);
        // Bookmarks 0, 100, 200 and 300 are the arc lengths at t 0, 1/3, 2/3 and 1, drawn as
        // distances from the origin along Vector3.back; the curve's Start must have filled the
        // array first.
        Debug.DrawRay(this.ourCurve.bookmarks[0] * Vector3.back, Vector3.up, Color.white);
        Debug.DrawRay(this.ourCurve.bookmarks[100] * Vector3.back, Vector3.up, Color.white);
        Debug.DrawRay(this.ourCurve.bookmarks[200] * Vector3.back, Vector3.up, Color.white);
        Debug.DrawRay(this.ourCurve.bookmarks[300] * Vector3.back, Vector3.up, Color.white);
        Debug.DrawLine(this.ourCurve.bookmarks[0] * Vector3.back, this.ourCurve.bookmarks[100] * Vector3.back, Color.white);
        Debug.DrawLine(this.ourCurve.bookmarks[100] * Vector3.back, this.ourCurve.bookmarks[200] * Vector3.back, Color.white);
        Debug.DrawLine(this.ourCurve.bookmarks[200] * Vector3.back, this.ourCurve.bookmarks[300] * Vector3.back, Color.white);
        Vector3 currentPoint = new Vector3(-1f, 4.5f, 0f);
        // DrawRay takes currentPoint as its direction, so the ray runs from the closest curve
        // point by the offset (-1, 4.5, 0).
        Debug.DrawRay(this.ourCurve.GetPoint(this.ourCurve.GetClosestInterpolation(currentPoint, this.whichCurve, this.iterations), this.whichCurve), currentPoint);
        Gizmos.color = new Color(1f, 0f, 0.29411766f);
        // The sphere's radius is half the gap between t = iterations/10 and 0.01 before it; for
        // example, iterations 5 compares t 0.5 and 0.49.
        Gizmos.DrawSphere(currentPoint, Vector3.Distance(this.ourCurve.GetPoint((float)(this.iterations * 100) / 1000f, -1), this.ourCurve.GetPoint((float)(this.iterations * 100) / 1000f - 0.01f, this.whichCurve)) * 0.5f);
    }

    public BezierCurve2 ourCurve;

    public int whichCurve;

    public int iterations;
}
