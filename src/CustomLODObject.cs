/*
 * A serializable set of mesh components, four LOD meshes and an int for the current LOD.
 */
using System;
using UnityEngine;

[Serializable]
public class CustomLODObject
{
    public MeshFilter filter;
    public MeshRenderer renderer;
    public MeshCollider collider;
    public Mesh LOD_0;
    public Mesh LOD_1;
    public Mesh LOD_2;
    public Mesh LOD_3;
    public int currentLOD;
}
