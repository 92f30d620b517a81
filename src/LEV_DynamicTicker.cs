using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Runs work queued by the editor tools once, on the next frame.
/// </summary>
public class LEV_DynamicTicker : MonoBehaviour
{
    public List<Action> onNextDynamicTick = new List<Action>();

    public void Update()
    {
        // Work queued while running waits for the next frame.
        List<Action> tick = onNextDynamicTick;
        onNextDynamicTick = new List<Action>();
        foreach (Action action in tick)
        {
            action();
        }
    }
}
