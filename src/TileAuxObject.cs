using UnityEngine;

/// <summary>
/// An extra part of a block that sits at a fixed local offset from the block.
/// </summary>
public class TileAuxObject : MonoBehaviour
{
    public Vector3 localPosition;
    public Vector3 localEulerAngles;

    public void SetLocalPositionAndRotation()
    {
        transform.localPosition = localPosition;
        transform.localEulerAngles = localEulerAngles;
    }
}
