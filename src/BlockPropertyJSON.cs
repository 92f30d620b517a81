using UnityEngine;
using System.Collections.Generic;

public class BlockPropertyJSON
{
    public Vector3 position;
    public Vector3 eulerAngles;
    public Vector3 localScale;
    /// <summary>
    /// The list has variable length, so check Count before reading an index.
    /// </summary>
    public List<float> properties;
    public int blockID;
    public string UID;
    /// <summary>
    /// The name of the paint on the block; empty when it shows its own material.
    /// </summary>
    public string paint;
    /// <summary>
    /// The block's values by key (connections, v18 editors' values).
    /// </summary>
    public PropertyDictionariesJSON modIOPropertyData;
}
