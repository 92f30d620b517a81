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

    }

    public void Update()
    {

    }
}
