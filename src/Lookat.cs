using UnityEngine;

public class Lookat : MonoBehaviour
{
    public Transform target;
    public Camera theCamera;

    public New_ControlCar cc;
    public AnimationCurve curve;
    /// <summary>
    /// Field of view bounds in degrees, limiting the speed-driven range.
    /// </summary>
    public float maxFOV;
    public float minFOV;

    public void Start()
    {
        // The soapbox starts standing still, at the narrowest view.
        theCamera.fieldOfView = minFOV;
    }

    /// <summary>
    /// Keeps looking at the target; the view widens with the soapbox's speed along the curve.
    /// </summary>
    public void Update()
    {
        transform.LookAt(target.position);
        theCamera.fieldOfView = Mathf.Lerp(minFOV, maxFOV, curve.Evaluate(cc.GetSpeed()));
    }
}
