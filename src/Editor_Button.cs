using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;

/// <summary>
/// Button widget; holds only its label and button and keeps no value.
/// </summary>
public class Editor_Button : Editor_SkyboxEditorBase, IPointerDownHandler
{
    [Header("Components")]
    public TextMeshProUGUI buttonLabel;
    public LEV_CustomButton customButton;

    /// <summary>
    /// Raised when the button is clicked.
    /// </summary>
    public UnityEvent event_Change = new UnityEvent();

    /// <summary>
    /// Raised when a pointer goes down on the button, before the click.
    /// </summary>
    public UnityEvent event_PointerDown = new UnityEvent();

    public TextMeshProUGUI text1 => buttonLabel;

    public void Awake()
    {
        customButton.onClick.AddListener(event_Change.Invoke);
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        event_PointerDown.Invoke();
    }
}
