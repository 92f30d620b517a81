using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Parts of the editor's save and load screen that are switched from code.
/// </summary>
public class LEV_UIManager : MonoBehaviour
{
    public GameObject folderForModsLine;

    public Button externalButton;
}
