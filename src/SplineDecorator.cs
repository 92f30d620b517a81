/*
 * Holds spline, frequency, lookForward and items settings; Awake does nothing.
 */
using UnityEngine;

public class SplineDecorator : MonoBehaviour
{
    public void Awake()
    {
    }

    public BezierSpline spline;

    public int frequency;

    public bool lookForward;

    public Transform[] items;
}
