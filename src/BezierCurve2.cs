/*
 * Builds a road segment as a cubic Bézier curve between rearNode and frontNode, keeps a table of
 * arc lengths along it, and links segments through nextNodes and previousNodes. Start rebuilds the
 * control points and the table, then destroys the nodes listed as previous. AddCurve and
 * ConnectToCurve create or join segments and record the links both ways. GetPoint, GetVelocity and
 * GetNormal sample either this curve's own points or, when listOfPoints has entries, those
 * entries. GetClosestInterpolation searches these samples, and OnDrawGizmos draws the curve and
 * its linked neighbours.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public partial class BezierCurve2 : MonoBehaviour {
    public void Start(){
        this.points[0] = this.rearNode;
        // Normalize(up) − up is zero, so points[1] sits a third of the way from rearNode to
        // frontNode. Rear (0,0,0) and front (0,0,9) give (0,0,3), and points[2] (0,0,6). Both
        // lengths zero give a factor of 0.
        float factor = this.frontLength + this.backLength == 0f ? 0f : this.frontLength * this.backLength / (this.frontLength + this.backLength);
        this.points[1] = this.rearNode + 0.33333334f * (this.frontNode - this.rearNode + 2f * factor * (Vector3.Normalize((new Vector3(0f, 1f, 0f) + new Vector3(0f, 1f, 0f) + new Vector3(0f, 1f, 0f) + new Vector3(0f, 1f, 0f)) / 4f) - new Vector3(0f, 1f, 0f)));
        this.points[2] = this.frontNode + 0.33333334f * (this.rearNode - this.frontNode + 2f * factor * (Vector3.Normalize((new Vector3(0f, 1f, 0f) + new Vector3(0f, 1f, 0f) + new Vector3(0f, 1f, 0f) + new Vector3(0f, 1f, 0f)) / 4f) - new Vector3(0f, 1f, 0f)));
        this.points[3] = this.frontNode;
        // bookmarks[k] is the summed straight-line length from t = 0 to t = k/300, so
        // bookmarks[300] approximates the curve's length; for the straight (0,0,0)-(0,0,9) curve,
        // bookmarks[100] is about 3 and bookmarks[300] about 9.
        this.bookmarks = new float[301];
        this.bookmarks[0] = 0f;
        // When listOfPoints has entries, these samples go through the list branch of GetPoint,
        // which reads bookmarks while they are still being filled.
        Vector3 previousPoint = this.GetPoint(0f, -1);
        for (int i = 1; i <= 300; i++) {
            Vector3 point = this.GetPoint(i / 300f, -1);
            this.bookmarks[i] = this.bookmarks[i - 1] + Vector3.Distance(previousPoint, point);
            previousPoint = point;
        }
        // Each non-null previous node is destroyed and the list is then emptied, so this node
        // keeps no backward links after Start.
        if (this.previousNodes.Count != 0) {
            using (List<BezierCurve2>.Enumerator enumerator = this.previousNodes.GetEnumerator()) {
                while (enumerator.MoveNext()) {
                    BezierCurve2 bezierCurve = enumerator.Current;
                    if (bezierCurve) {
                        bezierCurve.DestroyThis();
                    }
                }
            }
        }
        this.previousNodes.Clear();
    }

    public Vector3 GetPoint(float t, int i) {
        // With entries in listOfPoints, t is looked up in the 301-entry bookmarks table, so t must
        // lie from 0 to 1, since a t above 1 indexes past entry 300. At t = 1, both bookmarks are
        // entry 300 and equal, so the early return is taken.
        if (this.listOfPoints.Count >= 1) {
            if (i != -1) {
                float lowerBookmark = this.bookmarks[(int)(t * 300f)];
                float upperBookmark = this.bookmarks[Mathf.Min((int)(t * 300f) + 1, 300)];
                if (lowerBookmark == upperBookmark) {
                    return this.listOfPoints[i].points[3];
                }
                // The value passed on is t times the z of entry i's last point, minus the lower
                // bookmark, divided by the bookmark gap. Example: t 0.5, that z 9, bookmarks[150]
                // 4.5 and bookmarks[151] 4.53 give (4.5 − 4.5)/0.03 = 0.
                return this.listOfPoints[i].GetPoint((t * this.listOfPoints[i].points[3].z - lowerBookmark) / (upperBookmark - lowerBookmark));
            }
            else {
                float lowerBookmark = this.bookmarks[(int)(t * 300f)];
                float upperBookmark = this.bookmarks[Mathf.Min((int)(t * 300f) + 1, 300)];
                if (lowerBookmark == upperBookmark) {
                    return this.listOfPoints[0].GetPoint(t);
                }
                // An i of -1 always samples entry 0, but takes its z from the last entry.
                return this.listOfPoints[0].GetPoint((t * this.listOfPoints[this.listOfPoints.Count - 1].points[3].z - lowerBookmark) / (upperBookmark - lowerBookmark));
            }
        } else {
            // Without entries, the segment is floor(segments × t), but t itself is passed as the
            // local t. With 4 points, t 0.5 is the segment midpoint; with 7 points, t 0.6 samples
            // segment 1 at local 0.6.
            return this.GetPointLocalised(Mathf.FloorToInt((float)((this.points.Length - 1) / 3) * t), t);
        }
    }

    public Vector3 GetVelocity(float t, int i) {
        if (this.listOfPoints.Count >= 1) {
            if (i != -1) {
                return this.listOfPoints[i].GetVelocity(t);
            }
            return this.listOfPoints[0].GetVelocity(t);
        } else {
            // Unlike GetPoint's own branch, this branch splits t with FetchVariables and
            // differences over 0.0005 of local t; at t ≥ 1 the clamp makes the result zero.
            int curve;
            float localT;
            this.FetchVariables(t, out curve, out localT);
            return (this.GetPointLocalised(curve, localT + 0.0005f) - this.GetPointLocalised(curve, localT)) / 0.0005f;
        }
    }

    public Vector3 GetDirection(float t, int i) {
        return this.GetVelocity(t, i).normalized;
    }

    public void FetchVariables(float t, out int curve, out float localT) {
        Bezier.FetchVariables(this.points, t, out curve, out localT);
    }

    public Vector3 GetPointLocalised(int curve, float localT) {
        return Bezier.GetPointLocalised(this.points, curve, localT);
    }

    public Vector3 GetNormal(float t, int i) {
        // Crossing with world up gives a horizontal vector at right angles to travel: a velocity
        // of (0,0,1) gives (-1,0,0), and a vertical or zero velocity gives the zero vector.
        return Vector3.Cross(this.GetVelocity(t, i), new Vector3(0f, 1f, 0f)).normalized;
    }

    public float GetClosestInterpolation(Vector3 currentPoint, int which, int iterations) {
        // num is the best distance found so far and starts at 1, so a coarse sample counts only
        // when it lies nearer than one unit; if none does, closestT stays 0.
        float num = 1f;
        float closestT = 0f;
        float stepSize = 1f;
        Vector3 point = this.GetPoint(closestT, which);
        for (int i = 1; i <= 10; i++) {
            // For n iterations, the ten coarse samples run from (1 + 0.1n)/(10 + 10n) to (10 +
            // 0.1n)/(10 + 10n). With n 0 that covers 0.1 to 1; with n 20, only about 0.014 to
            // 0.057.
            Vector3 samplePoint = this.GetPoint((i + 0.1f * iterations) / (10 + 10 * iterations), which);
            float sampleDistance = Vector3.Distance(currentPoint, samplePoint);
            if (sampleDistance < num) {
                num = sampleDistance;
                closestT = (i + 0.1f * iterations) / (10 + 10 * iterations);
            }
        }
        // Each step tests stepSize/200 either side and always moves to the nearer one; stepSize then
        // takes num, which shrinks tenfold each step. The first offset is 0.005.
        for (int i = 0; i < iterations; i++) {
            float lowerT = closestT - stepSize / 10f / 20f;
            float upperT = closestT + stepSize / 10f / 20f;
            float lowerDistance = Vector3.Distance(currentPoint, this.GetPoint(lowerT, which));
            float upperDistance = Vector3.Distance(currentPoint, this.GetPoint(upperT, which));
            // Ties go to the upper side.
            if (lowerDistance < upperDistance) {
                closestT = lowerT;
                num /= 10f;
            } else {
                closestT = upperT;
                num /= 10f;
            }
            stepSize = num;
        }
        return closestT;
    }

    public void Reset() {
        this.points = new Vector3[4];
    }

    public GameObject AddCurve() {
        // The name counts the BezierCurve2 components found before the new one is added, for
        // example "BezierCurve 3" when three exist.
        GameObject gameObject = new GameObject("BezierCurve " + UnityEngine.Object.FindObjectsOfType(typeof(BezierCurve2)).Length);
        gameObject.transform.position = this.points[3];
        BezierCurve2 bezierCurve = gameObject.AddComponent<BezierCurve2>();
        bezierCurve.points = new Vector3[4];
        bezierCurve.points[0] = this.points[3];
        // The new segment continues straight on with a matching tangent: its end mirrors points[2]
        // through points[3], and both handles sit a third of (points[3] − points[2]) from their
        // ends. With points[2] at (0,0,6) and points[3] at (0,0,9), it gets (0,0,9), (0,0,10),
        // (0,0,11) and (0,0,12).
        bezierCurve.points[3] = this.points[3] + (this.points[3] - this.points[2]);
        bezierCurve.points[1] = this.points[3] + (1f / 3f * this.points[3] - 1f / 3f * this.points[2]);
        bezierCurve.points[2] = this.points[3] + (this.points[3] - this.points[2]) - (1f / 3f * (this.points[3] + (this.points[3] - this.points[2])) - 1f / 3f * this.points[3]);
        bezierCurve.roadName = this.roadName;
        bezierCurve.roadWidth = this.roadWidth;
        bezierCurve.frontLength = this.frontLength;
        bezierCurve.backLength = this.backLength;
        bezierCurve.previousNodes.Clear();
        bezierCurve.previousNodes.Add(this);
        // The new node records this one as its only previous node and takes an iteratoror one
        // higher; this node adds it to nextNodes.
        bezierCurve.iteratoror = this.iteratoror + 1;
        this.nextNodes.Add(bezierCurve);
        return gameObject;
    }

    public GameObject ConnectToCurve(BezierCurve2 connectTo) {
        this.points[3] = connectTo.points[0];
        // System.Random.Next(-2, 2) returns -2 to 1, so after the third-of-the-chord offset each
        // axis of points[2] is shifted by between +2 and -1.
        this.points[2] = this.points[3] + 1f / 3f * (this.points[3] - this.points[0]) - new Vector3(0f, 1f, 0f) * (float)new System.Random().Next(-2, 2) - new Vector3(1f, 0f, 0f) * (float)new System.Random().Next(-2, 2) - new Vector3(0f, 0f, 1f) * (float)new System.Random().Next(-2, 2);
        this.frontNode = this.points[3];
        // connectTo's first handle is set a third of its chord back from its start and dropped 0.5
        // in y, and its rearNode is set to its start; Start is not called on connectTo here.
        connectTo.points[1] = connectTo.points[0] + 1f / 3f * (connectTo.points[0] - connectTo.points[3]) - new Vector3(0f, 0.5f, 0f);
        connectTo.rearNode = connectTo.points[0];
        connectTo.previousNodes.Add(this);
        this.nextNodes.Add(connectTo);
        connectTo.iteratoror = this.iteratoror + 1;
        // Start rebuilds all four points from rearNode and frontNode. It then calls DestroyThis on
        // every previous node and clears the list.
        this.Start();
        return connectTo.gameObject;
    }

    public Vector3 GetFrontNode() {
        return this.frontNode;
    }

    public void SetFrontNode(Vector3 fN) {
        // This only stores the value; points and bookmarks change when Start next runs.
        this.frontNode = fN;
    }

    /// <summary>
    /// Removes this node's object from the scene at the end of the frame.
    /// </summary>
    public void DestroyThis() {
        UnityEngine.Object.Destroy(this.gameObject);
    }

    public Vector3 GetRearNode() {
        return this.rearNode;
    }

    public void SetRearNode(Vector3 rN) {
        this.rearNode = rN;
    }

    /// <summary>
    /// Destroys this node if any next node is gone or does not list it as previous, or if any
    /// previous node is gone or does not list it as next. Unity's == null also treats destroyed
    /// nodes as null, and DestroyThis may run more than once.
    /// </summary>
    public void CheckMissing() {
        using (List<BezierCurve2>.Enumerator enumerator = this.nextNodes.GetEnumerator()) {
            while (enumerator.MoveNext()) {
                BezierCurve2 bezierCurve = enumerator.Current;
                if (bezierCurve == null || !bezierCurve.previousNodes.Contains(this)) {
                    this.DestroyThis();
                }
            }
        }
        using (List<BezierCurve2>.Enumerator enumerator2 = this.previousNodes.GetEnumerator()) {
            while (enumerator2.MoveNext()) {
                BezierCurve2 bezierCurve2 = enumerator2.Current;
                if (bezierCurve2 == null || !bezierCurve2.nextNodes.Contains(this)) {
                    this.DestroyThis();
                }
            }
        }
    }
    public void OnDrawGizmos() {
        // Neighbours draw each other through the links, so the flag stops a node from re-entering
        // its own drawing; the finally block clears it even if drawing throws.
        if (this.drawingGizmos) {
            return;
        }
        this.drawingGizmos = true;
        try {
        for (int i = 0; i <= 50; i++) {
            if (i % 2 == 0) {
                Gizmos.color = new Color(1f, 0f, 0.294117659f, 1f);
            }
            else {
                Gizmos.color = new Color(1f, 1f, 1f, 1f);
            }
            Vector3 point = this.GetPoint((float)i / 50f, -1);
            // Vector3.Lerp clamps its t, so -0.5 gives point + normal and 0.5 gives point, and the
            // line spans one normal length on one side. The next line runs from point + normal
            // along the velocity.
            Gizmos.DrawLine(Vector3.Lerp(point + this.GetNormal((float)i / 50f, -1), point - this.GetNormal((float)i / 50f, -1), -0.5f), Vector3.Lerp(point + this.GetNormal((float)i / 50f, -1), point - this.GetNormal((float)i / 50f, -1), 0.5f));
            Gizmos.DrawLine(Vector3.Lerp(point + this.GetNormal((float)i / 50f, -1), point - this.GetNormal((float)i / 50f, -1), 0f), Vector3.Lerp(point + this.GetNormal((float)i / 50f, -1), point - this.GetNormal((float)i / 50f, -1), 0f) + this.GetVelocity((float)i / 50f, -1));
            // These calls use i/32, which reaches t of about 1.56. Each call, like the sphere
            // below, runs a 20-step GetClosestInterpolation toward the fixed point (-1, 4.5, 0).
            this.DrawHelperAtCenter(this.GetVelocity((float)i / 32f, -1), new Color(0.41f, 0.15f, 0.98f, 1f), 125f);
            this.DrawHelperAtCenter(Vector3.Cross(this.GetNormal((float)i / 32f, -1), this.GetVelocity((float)i / 32f, -1)), new Color(0f, 1f, 0.05f, 1f), 50f);
            this.DrawSphere(this.GetPoint(this.GetClosestInterpolation(new Vector3(-1f, 4.5f, 0f), -1, 20), -1), new Color(0f, 0f, 0f, 1f), 200f);
        }
        if (this.listOfPoints.Count == 0) {
            Gizmos.color = new Color(0f, 1f, 0.1156863f, 1f);
            Gizmos.DrawLine(this.points[0], this.points[1]);
            Gizmos.color = new Color(0.15f, 0.2f, 1f, 1f);
            Gizmos.DrawLine(this.points[2], this.points[3]);
            using (List<BezierCurve2>.Enumerator enumerator = this.previousNodes.GetEnumerator()) {
                while (enumerator.MoveNext()) {
                    BezierCurve2 bezierCurve = enumerator.Current;
                    if (bezierCurve && bezierCurve.nextNodes.Contains(this)) {
                        bezierCurve.OnDrawGizmos();
                    }
                }
            }
            using (List<BezierCurve2>.Enumerator enumerator2 = this.nextNodes.GetEnumerator()) {
                while (enumerator2.MoveNext()) {
                    BezierCurve2 bezierCurve2 = enumerator2.Current;
                    if (bezierCurve2 && bezierCurve2.previousNodes.Contains(this)) {
                        bezierCurve2.OnDrawGizmos();
                    }
                }
                // This return ends the method for curves without entries, so the drawing below
                // runs only when listOfPoints has entries.
                return;
            }
        }
        // Wire spheres mark the first entry's first two points, and solid spheres mark the last
        // entry's final two.
        this.DrawWireSphere(this.listOfPoints[0].points[0], new Color(1f, 0f, 0.3056154f, 1f), 150f);
        this.DrawWireSphere(this.listOfPoints[0].points[1], new Color(0.2154739f, 0f, 1f, 1f), 150f);
        this.DrawSphere(this.listOfPoints[this.listOfPoints.Count - 1].points[3], new Color(0f, 0f, 1f, 1f), 150f);
        this.DrawSphere(this.listOfPoints[this.listOfPoints.Count - 1].points[2], new Color(1f, 0f, 0f, 1f), 150f);
        foreach (FourPoints fourPoints in this.listOfPoints) {
            Gizmos.color = new Color(0f, 1f, 0.1156863f, 1f);
            Gizmos.DrawLine(fourPoints.points[0], fourPoints.points[1]);
            Gizmos.color = new Color(0.15f, 0.2f, 1f, 1f);
            Gizmos.DrawLine(fourPoints.points[2], fourPoints.points[3]);
        }
        using (List<BezierCurve2>.Enumerator enumerator = this.previousNodes.GetEnumerator()) {
            while (enumerator.MoveNext()) {
                BezierCurve2 bezierCurve3 = enumerator.Current;
                if (bezierCurve3 && bezierCurve3.nextNodes.Contains(this)) {
                    bezierCurve3.OnDrawGizmos();
                }
            }
        }
        using (List<BezierCurve2>.Enumerator enumerator2 = this.nextNodes.GetEnumerator()) {
            while (enumerator2.MoveNext()) {
                BezierCurve2 bezierCurve4 = enumerator2.Current;
                if (bezierCurve4 && bezierCurve4.previousNodes.Contains(this)) {
                    bezierCurve4.OnDrawGizmos();
                }
            }
        }
        } finally {
            this.drawingGizmos = false;
        }
    }
    public void DrawHelperAtCenter(Vector3 direction, Color color, float scale) {
        Gizmos.color = color;
        Vector3 anchorPoint = this.GetPoint(GetClosestInterpolation(new Vector3(-1f, 4.5f, 0f), -1, 20), -1);
        // The helper line's length is the direction's magnitude divided by scale, and a frustum is
        // drawn at its tip.
        Gizmos.DrawLine(anchorPoint, anchorPoint + direction / scale);
        Gizmos.DrawFrustum(anchorPoint + direction / scale, 8f, 1f, 0f, 10f);
    }

    public void DrawSphere(Vector3 position, Color color, float scale) {
        Gizmos.color = color;
        // The radius is half the road width over scale, so a width of 10 and a scale of 150 give
        // about 0.033.
        Gizmos.DrawSphere(position, this.roadWidth / 2f / scale);
    }

    public void DrawWireSphere(Vector3 position, Color color, float scale) {
        Gizmos.color = color;
        Gizmos.DrawWireSphere(position, this.roadWidth / 2f / scale);
    }

    public Vector3[] points;
    public float[] bookmarks;

    public float frontLength;
    public float backLength;
    public float roadWidth;

    public Vector3 frontNode;
    public Vector3 rearNode;

    public List<BezierCurve2> nextNodes;
    public List<BezierCurve2> previousNodes;
    public List<FourPoints> listOfPoints;

    public string roadName;
    /// <summary>
    /// Set to one more than the node whose AddCurve or ConnectToCurve reached this one.
    /// </summary>
    public int iteratoror;

    private bool drawingGizmos;
}
