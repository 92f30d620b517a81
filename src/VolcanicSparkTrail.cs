using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A spark trail of the lazer: each root keeps the world points its trail passes.
/// </summary>
public class VolcanicSparkTrail : MonoBehaviour
{
    [Serializable]
    public class VertexRoot
    {
        public List<Vector3> debug_worldVectors = new List<Vector3>();
    }

    public List<VertexRoot> m_vertexRoots = new List<VertexRoot>();
}
