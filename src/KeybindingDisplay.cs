using TMPro;
using UnityEngine;

/// <summary>
/// Shows the key bound to a hotkey on the label it sits on; no key shows nothing.
/// </summary>
public class KeybindingDisplay : MonoBehaviour
{
    public Key currentKey;

    public void SetIconBasedOnKeyCode(Key key)
    {
        currentKey = key;
        GetComponent<TextMeshProUGUI>().text = key.keyCode == KeyCode.None ? "" : InputTranslation.GetTranslatedKeycode(key.keyCode);
    }
}
