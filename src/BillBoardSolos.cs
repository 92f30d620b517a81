using UnityEngine;

/// <summary>
/// The offset and speed the controls sign moves with with a controller attached.
/// </summary>
public class BillBoardSolos : MonoBehaviour
{
    public float Disabledoffset;
    public float Speed;
}
