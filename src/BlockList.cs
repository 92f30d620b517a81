using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Renaming a field here drops its Inspector assignments in saved scenes and prefabs.
/// </summary>
public class BlockList : MonoBehaviour
{
    public List<BlockProperties> blocks;
    public BlockProperties errorBlock;

    public BlocksFolder globalBlocksFolder;
    public BlocksFolder globalTreeFolder;
    public BlocksFolder globalPaintFolder;

    /// <summary>
    /// Carries an IsBetaBlockList component when this is the beta block list.
    /// </summary>
    public GameObject isBeta;

    /// <summary>
    /// The block with this block ID, or the error block when there is none.
    /// </summary>
    public Block GetBlockByStageID(int stageID)
    {
        foreach (BlockProperties block in blocks)
        {
            if (block.blockID == stageID)
            {
                return block.GetComponent<Block>();
            }
        }
        return errorBlock.GetComponent<Block>();
    }

    public LevelBlock GetBlockByName(string blockName)
    {
        foreach (BlockProperties block in blocks)
        {
            if (block.name == blockName)
            {
                return block.GetComponent<LevelBlock>();
            }
        }
        return errorBlock.GetComponent<LevelBlock>();
    }
}
