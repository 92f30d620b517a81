using System.Collections.Generic;

/// <summary>
/// Finds placed blocks by UID and splits connector UIDs ("blockUID_hubID") into their block part.
/// </summary>
public static class BlockUtils
{
    public static BlockProperties GetBlockPropertiesFromUID(string blockUID, List<BlockProperties> blockDatabase)
    {
        foreach (BlockProperties block in blockDatabase)
        {
            if (block != null && block.GetUID() == blockUID)
            {
                return block;
            }
        }
        return null;
    }

    /// <summary>
    /// The LEV_Block of the placed block with this UID, added to it on first use; null if none.
    /// </summary>
    public static LEV_Block GetBlockFromUID_New(string blockUID, List<BlockProperties> blockDatabase)
    {
        BlockProperties block = GetBlockPropertiesFromUID(blockUID, blockDatabase);
        if (block == null)
        {
            return null;
        }
        LEV_Block levBlock = block.GetComponent<LEV_Block>();
        if (levBlock == null)
        {
            levBlock = block.gameObject.AddComponent<LEV_Block>();
            levBlock.blockProperties = block;
        }
        return levBlock;
    }

    /// <summary>
    /// Splits on the last underscore, e.g. "a_b_2" gives "a_b"; without one the UID is returned whole.
    /// </summary>
    public static string GetBlockUIDFromConnectorUID(string connectorUID)
    {
        int split = connectorUID.LastIndexOf('_');
        return split < 0 ? connectorUID : connectorUID.Substring(0, split);
    }
}
