using UnityEngine;

/// <summary>
/// The offset and speed the controls sign moves with with no controller attached.
/// </summary>
public class BillBoardManagers : MonoBehaviour
{
    public float Disabledoffset;
    public float Speed;
}
