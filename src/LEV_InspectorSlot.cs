using UnityEngine;

/// <summary>
/// Sits on an inspector slot object and points at the slot script it holds.
/// </summary>
public class LEV_InspectorSlot : MonoBehaviour
{
    public SLOT_v18 theSlot;
}
