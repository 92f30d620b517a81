using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Keeps the spots where the nature gun's lazer scooped.
/// </summary>
public static class LEV_WorkerObjects
{
    public static List<Vector3> scoopMats = new List<Vector3>();

    public static void SpawnScoopMat(Vector3 spot)
    {
        scoopMats.Add(spot);
    }
}
