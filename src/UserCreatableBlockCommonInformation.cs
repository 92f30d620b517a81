using System;
using UnityEngine;

/// <summary>
/// What blocks made from the same user-creatable item share: the item they were made from.
/// </summary>
[Serializable]
public class UserCreatableBlockCommonInformation
{
    [Serializable]
    public class ItemObject
    {
        public GameObject SmallModbox;
    }

    public ItemObject originalItemObject = new ItemObject();
}
