/*
 * Evaluates a cubic Bezier curve through Bezier, using the first four entries of p as control
 * points; a list shorter than four throws on indexing.
 */
using UnityEngine;
using System.Collections.Generic;

public class FourPoints
{
    public List<Vector3> p;

    public List<Vector3> points {
        get { return this.p; }
    }

    public Vector3 GetPoint(float t) {
        return Bezier.GetPoint(this.p[0], this.p[1], this.p[2], this.p[3], t);
    }

    public Vector3 GetVelocity(float t) {
        return Bezier.GetFirstDerivative(this.p[0], this.p[1], this.p[2], this.p[3], t);
    }
}
