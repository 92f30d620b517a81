using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The aim line of the nature gun: points along the direction from the origin, one per step.
/// </summary>
public class LEV_HeldObject : MonoBehaviour
{
    public Vector3 origin;
    public Vector3 direction;
    public int pointCount = 32;
    public float stepLength = 4f;
    public List<Vector3> points = new List<Vector3>();

    public void CalculatePoints()
    {
        points.Clear();
        Vector3 step = direction.normalized * stepLength;
        for (int i = 0; i < pointCount; i++)
        {
            points.Add(origin + step * i);
        }
    }
}
