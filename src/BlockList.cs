using UnityEngine;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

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
}
