/*
 * One serializable sample of position, velocity, rotation and time.
 */
using System;
using UnityEngine;

[Serializable]
public class BadSnapshot
{
    public Vector3 position;
    public Vector3 velocity;
    public Vector3 eulerAngles;
    public double currentTime;
}
