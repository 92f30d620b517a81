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
}
