using UnityEngine;

/// <summary>
/// Marks a road piece whose physics material index leads the painted slots; 0 turns it off.
/// </summary>
public class OptionalLeadingPhsxMaterialIndex : MonoBehaviour
{
    public int IndexOrZeroToDisable;
}
