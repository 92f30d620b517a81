/*
 * A component exposing two public Vector3 fields for the inspector.
 */
using UnityEngine;

public class Line : MonoBehaviour
{
    public Vector3 p0, p1;
}
