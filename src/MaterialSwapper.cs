using UnityEngine;

/// <summary>
/// A hover target of the nature gun: whether the cursor is over it, and the layers its hitbox is on.
/// </summary>
public class MaterialSwapper : MonoBehaviour
{
    public bool isHovering;
    public LayerMask hitboxMask;
}
