using UnityEngine;

/// <summary>
/// Counts a player's time: totalTime grows by the frame time every frame.
/// </summary>
public class TimerManager : MonoBehaviour
{
    public float totalTime;

    public void Update()
    {
        totalTime += Time.deltaTime;
    }
}
