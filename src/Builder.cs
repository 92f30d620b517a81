using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Builder of an adventure level from pieces; AL is the one in the open level. A block counts as
/// unlocked while it is active.
/// </summary>
public class Builder : MonoBehaviour
{
    public static Builder AL;

    public List<GameObject> blocks;
    public List<GameObject> gatesInCurrentSet;

    public void Awake()
    {
        AL = this;
    }

    public int NumUnlockedBlocks()
    {
        int count = 0;
        foreach (GameObject block in blocks)
        {
            if (block != null && block.activeSelf)
            {
                count++;
            }
        }
        return count;
    }

    public int NumberOfgatesInCurrentSet()
    {
        return gatesInCurrentSet.Count;
    }
}
