/*
 * Holds per-instance settings for a wandering motion: sine state, speed, range and two personality
 * flags. Start and Update have empty bodies, so these values change only when something sets them
 * from outside.
 */
using UnityEngine;

public class Firefly : MonoBehaviour
{
    public Vector3 prevSin;

    public Vector3 sinTicker;

    public Vector3 sinTimer;

    public Vector3 random;
    public Vector3 realRandom;

    public Vector3 sin;
    public Vector3 sinDelta;

    public Vector3 speed = new Vector3(2f, 1f, 3f);
    public Vector3 range = new Vector3(1f, 1f, 1f);
    public Vector3 rangeChanger;

    public bool speedPersonality;
    public bool wanderPersonality;

    public void Start()
    {
        
    }

    public void Update()
    {
        
    }
}
