using UnityEngine;

/// <summary>
/// Static holder for extension methods.
/// </summary>
public static class Extensions
{
    public static Vector3 ToVector3(this Vector3Int v)
    {
        return new Vector3(v.x, v.y, v.z);
    }
}
