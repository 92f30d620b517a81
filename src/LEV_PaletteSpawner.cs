using System;
using UnityEngine;

/// <summary>
/// Builds the nature gun's palette over dynamic ticks. Starting a build runs the one-time restart
/// callback of its generator.
/// </summary>
public class LEV_PaletteSpawner : MonoBehaviour
{
    [Serializable]
    public class Generator
    {
        public Action restartPressed;
    }

    public Generator generate = new Generator();
    public int pendingBuilds;

    public static void EditMeshColor()
    {
    }

    public void StartDynamicPaletteBuild(int amount)
    {
        pendingBuilds += amount;
        generate.restartPressed?.Invoke();
    }

    public void CancelAllDynamic()
    {
        pendingBuilds = 0;
    }

    /// <summary>
    /// Counts one pending build as finished and tells whether none are left.
    /// </summary>
    public bool AmIDone()
    {
        if (pendingBuilds > 0)
        {
            pendingBuilds--;
        }
        return pendingBuilds == 0;
    }
}
