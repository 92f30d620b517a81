using System;
using UnityEngine;

[Serializable]
public class SpectatorZeepkistTarget
{
    public string name;
    /// <summary>
    /// This is a plain class, so this field does not hide Component.transform.
    /// </summary>
    public Transform transform;
    public NetworkedZeepkistGhost ghost;

    /// <summary>
    /// The ghost's swaybar camera mount, or this target's own transform without a ghost.
    /// </summary>
    public Transform GetCamera()
    {
        return ghost != null && ghost.swaybarCameraPosition != null ? ghost.swaybarCameraPosition : transform;
    }

    public Vector3 GetCameraPosition()
    {
        return GetCamera().position;
    }
}
