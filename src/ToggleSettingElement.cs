using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using TMPro;

/*
 * Setting class that can be toggled
 */
public class ToggleSettingElement : MonoBehaviour
{
    [Header("References")]
    [SerializeField] public TMP_Text Label;
    [SerializeField] public Image ToggleImage;

    public UnityAction<bool> OnValueChanged;
    public bool IsOn;

    // Setup
    public void Setup(string label, bool isenabled)
    {
        Label.text = label;

        // Set always invokes OnValueChanged, so it must be assigned before Setup; otherwise this
        // throws.
        Set(isenabled);
    }

    // Set it
    public void Set(bool active)
    {
        // Set UI
        IsOn = active;

        // Show image
        ToggleImage.gameObject.SetActive(IsOn);

        // Trigger event
        OnValueChanged.Invoke(IsOn);
    }

    // Trigger
    public void TriggerToggle()
    {
        // Trigger toggle
        Set(!IsOn);
    }
}
