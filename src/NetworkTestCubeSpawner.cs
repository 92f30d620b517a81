/*
 * Spawner references: a test cube prefab, a target transform, a spawn flag, a ticker and a
 * manager.
 */
using UnityEngine;

public class NetworkTestCubeSpawner : MonoBehaviour
{
    public NetworkTestCubeScript testCubePrefab;
    public Transform followThis;
    public bool hasSpawned;

    public int ticker;

    public PlayerManager manager;
}
