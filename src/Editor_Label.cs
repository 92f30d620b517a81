using TMPro;
using UnityEngine;

/// <summary>
/// A text label on the shared editor base; title is an alias for it.
/// </summary>
public class Editor_Label : Editor_SkyboxEditorBase
{
    public TextMeshProUGUI label;

    public TextMeshProUGUI title => label;
}
