using System;

/// <summary>
/// A placed block's numbers: its block ID, asset and image (crosshair) IDs, unique ID, paint layer
/// count and its place in the ID iteration.
/// </summary>
[Serializable]
public class BlockIdentity
{
    public int ID;
    public int assetID;
    public int imageID;
    public string uniqueID;
    public int layerCount;
    public int IDIterator;
}
