/*
 * Instance is set in Awake, so it points at the Storage that woke last and is null before any has
 * woken.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Holds the placeable prefabs by ID and the blocks queued for deletion.
/// </summary>
public class Storage : MonoBehaviour
{
    [Serializable]
    public class StoredBlock
    {
        public GameObject prefab;
        public bool isFunnyMarketingBug;
    }

    [Serializable]
    public class BlockHolder
    {
        public List<StoredBlock> blocks = new List<StoredBlock>();

        /// <summary>
        /// A prefab ID is a position in blocks, so ID 3 gives the fourth entry; an ID below zero or
        /// not below the count throws ArgumentOutOfRangeException.
        /// </summary>
        public StoredBlock GetBlock(int prefabID)
        {
            return blocks[prefabID];
        }
    }

    public static Storage Instance;

    public BlockHolder holder = new BlockHolder();

    public List<PlaceDynamicObject> allBlocksToDelete_listOfPDO = new List<PlaceDynamicObject>();

    public List<string> allBlocksToDelete_listOfStrings = new List<string>();

    public void Awake()
    {
        Instance = this;
    }
}
