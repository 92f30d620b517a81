/*
 * Moves this object along a BezierSpline in FixedUpdate, offset sideways from the curve. It first
 * waits distance_delay seconds with the spline's road, start and end objects hidden. When the wait
 * ends, it sets isOn, which this class never clears, and asks the CameraManager to open the next
 * point.
 */
using UnityEngine;

public class SplineWalker : MonoBehaviour {
    public void Start() {
        this.spline.road.SetActive(true);
        this.spline.start.SetActive(true);
        this.spline.end.SetActive(true);
        // Once mode starts at progress 0 without changing goingForward; any other mode starts at
        // 1, moving backward.
        if (this.mode == SplineWalkerMode.Once) {
            this.progress = 0f;
            return;
        }
        this.progress = 1f;
        this.goingForward = false;
    }

    public void FixedUpdate() {
        if (this.isOn) {
            if (this.goingForward) {
                // Each step moves progress by deltaTime × velocity divided by the z of the current
                // spline point, then wraps it into 0 to 1. Example: a velocity of 10, a step of
                // 0.02 and a z of 50 move it by 0.004.
                this.progress += Time.deltaTime * this.velocity / this.spline.GetPoint(this.progress, -1).z;
                if (this.progress > 1f) {
                    this.progress -= 1f;
                }
            } else {
                this.progress -= Time.deltaTime * this.velocity / this.spline.GetPoint(this.progress, -1).z;
                if (this.progress < 0f) {
                    this.progress += 1f;
                }
            }
            Vector3 point = this.spline.GetPoint(this.progress, -1);
            Vector3 normalized = Vector3.Cross(this.spline.GetVelocity(this.progress, -1), new Vector3(0f, 1f, 0f)).normalized;
            Vector3 vector = this.transform.position;
            // The object is placed 13 units from the curve, or 16 on Android, along
            // Cross(velocity, up), a horizontal direction at right angles to travel, and this is
            // set as its localPosition.
            this.transform.localPosition = point + normalized * ((float)((Application.platform == RuntimePlatform.Android) ? 16 : 13));
            if (this.lookForward) {
                this.transform.up = this.spline.GetDirection(this.progress, -1);
                // The road, start and end objects are reactivated during movement only when
                // lookForward is set.
                if (!this.spline.road.activeInHierarchy) {
                    this.spline.road.SetActive(true);
                }
                if (!this.spline.start.activeInHierarchy) {
                    this.spline.start.SetActive(true);
                }
                if (!this.spline.end.activeInHierarchy) {
                    this.spline.end.SetActive(true);
                }
            }
        } else {
            if (this.spline.road.activeInHierarchy) {
                this.spline.road.SetActive(false);
            }
            if (this.spline.start.activeInHierarchy) {
                this.spline.start.SetActive(false);
            }
            if (this.spline.end.activeInHierarchy) {
                this.spline.end.SetActive(false);
            }
            this.onTimer += Time.deltaTime;
            if (this.onTimer >= this.distance_delay) {
                this.onTimer = 0f;
                this.isOn = true;
                CameraManager.instance.OpenNextPoint();
            }
        }
    }
    public Rigidbody rb;

    public BezierSpline spline;
    public float velocity;
    public bool lookForward;
    public float distance_delay;
    public SplineWalkerMode mode;

    public float progress;
    public bool goingForward;

    public bool isOn;
    public float onTimer;
}
