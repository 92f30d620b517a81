using UnityEngine;

/// <summary>
/// Hands out a new object for a prefab ID from the storage's prefab list.
/// </summary>
public static class ObjectPooler
{
    public static GameObject GetObjectFromPool(int prefabID, Vector3 position, Quaternion rotation)
    {
        return Object.Instantiate(Storage.Instance.holder.GetBlock(prefabID).prefab, position, rotation);
    }
}
