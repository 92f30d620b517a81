using UnityEngine;

/// <summary>
/// The floating part of a connector block; it is started on awake with the UID of its block.
/// </summary>
public class Floater : MonoBehaviour
{
    public string blockUID;

    public void CallOnAwake(string uid)
    {
        blockUID = uid;
    }
}
