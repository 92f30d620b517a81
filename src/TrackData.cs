using UnityEngine;

/// <summary>
/// The loaded track's data that the interface reads, such as the local player's controller.
/// </summary>
public class TrackData : MonoBehaviour
{
    public static TrackData Instance;

    public PlayerController playerController;

    public void Awake()
    {
        Instance = this;
    }
}
