using UnityEngine;

/// <summary>
/// Sits on an inspector input field; setText is cleared when a slot writes the text itself.
/// </summary>
public class LEV_InspectorInputField : MonoBehaviour
{
    public bool setText;
}
