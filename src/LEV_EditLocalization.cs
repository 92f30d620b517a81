using UnityEngine;

/// <summary>
/// Whether the editor's texts have been switched to the chosen language.
/// </summary>
public class LEV_EditLocalization : MonoBehaviour
{
    public bool isEditorLocalized;
}
