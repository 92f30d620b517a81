/*
 * Fields only: a mesh collider, an int-vector map, a vector list and a method number.
 */
using System.Collections.Generic;
using UnityEngine;

public class TriangleTest : MonoBehaviour
{
    public MeshCollider Collider;
    public Dictionary<Vector3Int, int> MaterialIndex;
    public List<Vector3Int> dubli;
    public int method = 1;
}
