using UnityEngine;

/// <summary>
/// Takes placed blocks out of the level, back to the pool: they are switched off and kept, so that
/// an undo can bring them back.
/// </summary>
public class LEV_PoolManager : MonoBehaviour
{
    public static LEV_PoolManager instance;
    public LEV_LevelEditorCentral central;

    public void Awake()
    {
        instance = this;
    }

    public void RemoveBlock(int index, string source = "")
    {
        BlockProperties block = central.blocks[index];
        central.blocks.RemoveAt(index);
        block.gameObject.SetActive(false);
    }
}
