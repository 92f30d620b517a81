using UnityEngine;

/// <summary>
/// Keeps the descriptions of the unlocks, one per CRLF-separated line, for the pause menu.
/// </summary>
public class UnlockManager : MonoBehaviour
{
    public string unlockDescs = "";
}
