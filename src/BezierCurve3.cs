/*
 * Evaluates cubic Bézier paths between linked BezierCurve3 points, between this point and a zoom
 * position, and between two transforms facing a given rotation. It derives velocities and
 * directions from these paths by finite differences.
 */
using UnityEngine;

public class BezierCurve3 : MonoBehaviour
{
    public Vector3 GetZoomPoint(float t) {
        return Bezier.GetPoint(this.transform.position, this.zoomCloseHandle.position, this.zoomFarHandle.position, this.zoomPosition.position, t);
    }


    public Vector3 GetNextPoint(float t) {
        // The inner controls are this point's nextHandle and the next point's previousHandle;
        // adding and subtracting the positions leaves each handle's position unchanged.
        return Bezier.GetPoint(this.transform.position, this.transform.position + (this.nextHandle.position - this.transform.position), this.nextPoint.transform.position + (this.nextPoint.previousHandle.position - this.nextPoint.transform.position), this.nextPoint.transform.position, t);
    }


    public Vector3 GetPreviousPoint(float t) {
        return Bezier.GetPoint(this.transform.position, this.transform.position + (this.previousHandle.position - this.transform.position), this.previousPoint.transform.position + (this.previousPoint.nextHandle.position - this.previousPoint.transform.position), this.previousPoint.transform.position, t);
    }
    public Vector3 GetNextVelocity(float t) {
        // A forward difference over 0.0001; because Bezier.GetPoint clamps t, velocity and
        // direction come out zero at t = 1.
        return (this.GetNextPoint(t + 0.0001f) - this.GetNextPoint(t)) / 0.0001f;
    }


    public Vector3 GetPreviousVelocity(float t) {
        return (this.GetPreviousPoint(t + 0.0001f) - this.GetPreviousPoint(t)) / 0.0001f;
    }


    public Vector3 GetNextDirection(float t) {
        return this.GetNextVelocity(t).normalized;
    }


    public Vector3 GetPreviousDirection(float t) {
        return this.GetPreviousVelocity(t).normalized;
    }

    /// <summary>
    /// Cubic path from points[1] (t = 0) to points[0] (t = 1). Its handles lie a third of the way
    /// along the given rotation's forward axis, so the move runs along the view direction at both
    /// ends.
    /// </summary>
    public Vector3 GetPoint(float t, Quaternion rotation) {
        Vector3 from = this.points[1].position;
        Vector3 to = this.points[0].position;
        // With identity rotation, from (0,0,0) and to (0,0,6), the handle is (0,0,2) and the
        // controls are (0,0,0), (0,0,-2), (0,0,8) and (0,0,6), so the path both leaves and arrives
        // moving along -z.
        Vector3 handle = rotation * Vector3.forward * (Vector3.Distance(from, to) / 3f);
        return Bezier.GetPoint(from, from - handle, to + handle, to, t);
    }

    public Transform[] points;

    public BezierCurve3 nextPoint;

    public BezierCurve3 previousPoint;

    public Transform nextHandle;

    public Transform previousHandle;

    public Transform zoomPosition;

    public Transform zoomFarHandle;

    public Transform zoomCloseHandle;

    public float zoomFieldOfView;

    public float fieldOfView;

    public bool invertedOrientation;
}
