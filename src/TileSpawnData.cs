using System;
using UnityEngine;

/// <summary>
/// Where and how a block is placed: position, rotation (Euler angles) and scale.
/// </summary>
[Serializable]
public class TileSpawnData
{
    public Vector3 Position;
    public Vector3 Rotation;
    public Vector3 Scale;
}
