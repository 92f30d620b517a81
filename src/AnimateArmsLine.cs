/*
 * Each frame sets the line's local rotation so that it carries the hand's direction, taken in the
 * line's own space, onto local up, with that up tilted by at most 10 degrees about z.
 */
using UnityEngine;

public class AnimateArmsLine : MonoBehaviour
{
    public void Update()
    {
        Vector3 from = this.line.InverseTransformPoint(this.handPos.position);
        Vector3 to = Vector3.up;
        // A SignedAngle above 10 or below -10 clamps the target to 10 degrees on that side and
        // shows the mesh; anywhere in between, the mesh is hidden.
        if (Vector3.SignedAngle(from, to, Vector3.forward) > 10f)
        {
            to = Quaternion.Euler(0f, 0f, 10f) * Vector3.up;
            this.lineRenderer.enabled = true;
        }
        else if (Vector3.SignedAngle(from, to, Vector3.forward) < -10f)
        {
            to = Quaternion.Euler(0f, 0f, -10f) * Vector3.up;
            this.lineRenderer.enabled = true;
        }
        else
        {
            this.lineRenderer.enabled = false;
        }
        this.line.localRotation = Quaternion.FromToRotation(from, to);
    }

    public Transform handPos;

    public Transform line;

    public MeshRenderer lineRenderer;
}
