using UnityEngine;

/// <summary>
/// Shows which block the nature gun holds.
/// </summary>
public class LEV_SkybBlockManager : MonoBehaviour
{
    public static LEV_SkybBlockManager instance;
    public BlockProperties displayedBlock;

    public void Awake()
    {
        instance = this;
    }

    public void EditDisplay(BlockProperties block)
    {
        displayedBlock = block;
    }
}
