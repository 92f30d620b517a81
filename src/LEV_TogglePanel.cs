using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A panel of named toggles, such as the grid or dynamic object switches.
/// </summary>
public class LEV_TogglePanel : MonoBehaviour
{
    public List<Toggle> toggles = new List<Toggle>();

    public bool isEnabled => gameObject.activeInHierarchy;

    public bool IsToggled(string toggleName)
    {
        return toggles.Exists(t => t.name == toggleName && t.isOn);
    }

    public bool IsAtleastOneDynamicObjectEnabled()
    {
        return toggles.Exists(t => t.isOn);
    }
}
