/*
 * A serializable named list of cosmetic items making one gift collection.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

[Serializable]
public class GiftCollectionClass
{
    public List<CosmeticItemBase> gifts;
    public string giftsCollectionName;
}
