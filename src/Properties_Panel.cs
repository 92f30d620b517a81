using UnityEngine;

/// <summary>
/// The block properties panel; its dial is hidden when the blocks it edits are deleted.
/// </summary>
public class Properties_Panel : MonoBehaviour
{
    public static Properties_Panel Instance;

    public GameObject dial;

    public void Awake()
    {
        Instance = this;
    }
}
