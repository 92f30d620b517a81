using UnityEngine;

/// <summary>
/// The editor's block display: the arrow that shows which way the selected block points.
/// </summary>
public class LEV_BlockDisplayCols : MonoBehaviour
{
    public SpriteRenderer arrowSprite;
}
