using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Small maths, colour and block-list helpers shared by the level editor's tools.
/// </summary>
public static class CenterFunctions
{
    /// <summary>
    /// Returns the vector with one axis ("x" or "y") set to the value.
    /// </summary>
    public static Vector2 ChangeVectorTo(Vector2 vector, string axis, float value)
    {
        if (axis == "x")
        {
            vector.x = value;
        }
        else if (axis == "y")
        {
            vector.y = value;
        }
        return vector;
    }

    /// <summary>
    /// Maps a value from one range onto another, e.g. 0.5 from 0..1 onto 0..10 gives 5.
    /// </summary>
    public static float Remap(float value, float from1, float to1, float from2, float to2)
    {
        return (value - from1) / (to1 - from1) * (to2 - from2) + from2;
    }

    public static float Remap01to100(float value)
    {
        return Remap(value, 0f, 1f, 0f, 100f);
    }

    public static List<string> GetBlockUIDs(List<BlockProperties> blocks)
    {
        List<string> uids = new List<string>();
        foreach (BlockProperties block in blocks)
        {
            uids.Add(block.GetUID());
        }
        return uids;
    }

    /// <summary>
    /// Reads a hex colour with or without "#" and with or without alpha, e.g. "FFFFFF" is white.
    /// </summary>
    public static Color HTMLToColor(string html)
    {
        html = html.TrimStart('#');
        byte Part(int i) => i + 2 <= html.Length ? System.Convert.ToByte(html.Substring(i, 2), 16) : (byte)255;
        return new Color32(Part(0), Part(2), Part(4), Part(6));
    }
}
