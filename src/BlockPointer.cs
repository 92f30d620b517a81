using UnityEngine;

/// <summary>
/// Sits on a block's collider and points at the block it belongs to.
/// </summary>
public class BlockPointer : MonoBehaviour
{
    public BlockProperties alter;

    public void FindMyEqual()
    {
        alter = GetComponentInParent<BlockProperties>();
    }
}
