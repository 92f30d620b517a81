using UnityEngine;
using TMPro;

/// <summary>
/// Holds the input actions and the control text. GetTrans forwards keys to localization.
/// </summary>
public class GenerateAdventureModeControls : MonoBehaviour
{
    public TextMeshPro controlText;
    public bool isController;

    [Header("Input")]
    [SerializeField]
    public InputActionScriptableObject SteerAction;
    [SerializeField]
    public InputActionScriptableObject ArmsUpAction;
    [SerializeField]
    public InputActionScriptableObject BrakeAction;
    [SerializeField]
    public InputActionScriptableObject ResetAction;
    [SerializeField]
    public InputActionScriptableObject PauseAction;

    [System.Runtime.CompilerServices.MethodImpl(
        System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public string GetTrans(string translation)
    {
        return L2Localization.GetTrans(translation);
    }
}
