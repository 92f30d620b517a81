using UnityEngine;

/// <summary>
/// The main menu world: where the pause menu garage is placed and the spawn hallway that opening
/// the garage removes.
/// </summary>
public class WorldRevamper : MonoBehaviour
{
    public static WorldRevamper instance;

    public Locations env;
    public GameObject spawnHallway;

    public void Awake()
    {
        instance = this;
    }

    public static void FadeWorldDestroySpawnHallway(bool destroyHallway)
    {
        if (destroyHallway && instance.spawnHallway != null)
        {
            Destroy(instance.spawnHallway);
        }
    }

    [System.Serializable]
    public class Locations
    {
        public Transform pauseMenuGarageLocation;
    }
}
