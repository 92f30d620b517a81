using TMPro;
using UnityEngine;

/// <summary>
/// Button widget; holds only its label and button and keeps no value.
/// </summary>
public class Editor_Button : Editor_SkyboxEditorBase
{
    [Header("Components")]
    public TextMeshProUGUI buttonLabel;
    public LEV_CustomButton customButton;
}
