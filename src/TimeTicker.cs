using System.Runtime.CompilerServices;
using UnityEngine;
using Rewired;

/// <summary>
/// Race clock that advances only while what_tick is set, in fixed steps, so it matches physics
/// time.
/// </summary>
public class TimeTicker : MonoBehaviour
{
    public bool what_tick = false;

    public float what_ticker = 0f;

    public void FixedUpdate()
    {
        if(what_tick) what_ticker += Time.fixedDeltaTime;
    }

    public float GetTicker()
    {
        return what_ticker;
    }
}
