using UnityEngine;

/// <summary>
/// A placed block as the editor's block database knows it: its properties, and from which of its
/// four sides the player may trigger it (when directionsOverride is set).
/// </summary>
public class LEV_Block : MonoBehaviour
{
    public BlockProperties blockProperties;

    public bool[] directionToPlayer = new bool[4];

    public bool directionsOverride;
}
