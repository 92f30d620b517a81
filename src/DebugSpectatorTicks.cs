/*
 * One spectator tick's debug record: input flags, velocity as a short, a dead flag, and time and
 * position at the previous and current sample.
 */
using UnityEngine;

public class DebugSpectatorTicks
{
    // Inputs
    public short velocity;
    public bool brake;
    public bool booster;
    public bool slowster;
    public bool fan;
    public bool feather;
    public bool dead;

    // Position
    public float previousTime;
    public float currentTime;
    public Vector3 previousPosition;
    public Vector3 currentPosition;
}
