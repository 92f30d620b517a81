using UnityEngine;
using System.Collections.Generic;

public class LEV_TreeGunTreeHolder : MonoBehaviour
{
    [Header("Thumbnail Stuff")]
    public string trees_ID;
    public string localizedName;
    public List<BlockProperties> trees;
    public Sprite thumb;
    public ThumbnailIcon thumbnail_icon;

    [Header("Other")]
    public bool countAsTreeForAchievement;

    /// <summary>
    /// The block the nature gun plants: where, how turned and how big, and its IDs.
    /// ReturnThisBlockAsThisInt is -1 when the block keeps its own ID.
    /// </summary>
    [Header("Planted Block")]
    public Vector3 Position;
    public Vector3 Rotation;
    public Vector3 Scale = Vector3.one;
    public int AssetID;
    public int CrosshairID;
    public int ID;
    public int ReturnThisBlockAsThisInt = -1;
    public BlockProperties plantedBlock;

    /// <summary>
    /// Takes over the given block's placement and IDs, if one is given, and brings the planted
    /// block up to date.
    /// </summary>
    public void ApplyBlockProperties(BlockProperties block = null)
    {
        if (block != null)
        {
            Position = block.transform.position;
            Rotation = block.transform.eulerAngles;
            Scale = block.transform.localScale;
            AssetID = block.myID.assetID;
            CrosshairID = block.myID.imageID;
            ID = block.myID.ID;
        }
        ToBlockProperties();
    }

    /// <summary>
    /// The block to plant, made once and then kept in step with these values.
    /// </summary>
    public BlockProperties ToBlockProperties()
    {
        if (plantedBlock == null)
        {
            plantedBlock = new GameObject("Planted Block").AddComponent<BlockProperties>();
        }
        plantedBlock.transform.position = Position;
        plantedBlock.transform.eulerAngles = Rotation;
        plantedBlock.transform.localScale = Scale;
        plantedBlock.myID.assetID = AssetID;
        plantedBlock.myID.imageID = CrosshairID;
        plantedBlock.myID.ID = ReturnThisBlockAsThisInt == -1 ? ID : ReturnThisBlockAsThisInt;
        return plantedBlock;
    }
}
