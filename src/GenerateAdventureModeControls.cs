/*
 * Holds the control text, the input actions and the show-off folder buttons for the adventure-mode
 * controls sign; its code only stops the sign's Animator and forwards translation lookups.
 */
using System.Collections.Generic;
using UnityEngine;
using TMPro;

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

    [Header("Show-off")]
    public List<GameObject> FolderButtons = new List<GameObject>();

    /// <summary>
    /// Ends the sign's show-off animation by switching its Animator off.
    /// </summary>
    public void ShowOffStop()
    {
        // The Animator is optional: without one, nothing happens.
        Animator animator = GetComponent<Animator>();
        if (animator != null)
        {
            animator.enabled = false;
        }
    }

    [System.Runtime.CompilerServices.MethodImpl(
        System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public string GetTrans(string translation)
    {
        // Forwards the key unchanged to L2Localization, so callers get that lookup's result
        // directly.
        return L2Localization.GetTrans(translation);
    }
}
