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

    /// <summary>
    /// Starts the clock from zero.
    /// </summary>
    public void start()
    {
        what_ticker = 0f;
        what_tick = true;
    }

    /// <summary>
    /// Lets the clock run on from where it stopped.
    /// </summary>
    public void resume()
    {
        what_tick = true;
    }
}
