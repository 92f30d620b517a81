/*
 * Checks three input actions each frame and toggles an on-screen element when one of them goes
 * down: the chat display mode, the spectators list and the player tag container. It reads the
 * buttonDown flags during Update, before InputRegister clears them in LateUpdate.
 */
using System.Runtime.CompilerServices;
using TMPro;
using UnityEngine;

public class OnlineHotkeyHandler : MonoBehaviour
{
    [Header("References")]
    [SerializeField]
    public OnlineChatUI OnlineChatUI;

    [SerializeField]
    public PauseHandler PauseHandler;

    [Header("Inputs")]
    [SerializeField]
    public InputActionScriptableObject DrawChatAction;

    [SerializeField]
    public InputActionScriptableObject OpenChatAction;

    [SerializeField]
    public InputActionScriptableObject CloseChatAction;

    [SerializeField]
    public InputActionScriptableObject DrawOthersAction;

    [SerializeField]
    public InputActionScriptableObject DrawZeepkistsAction;

    [SerializeField]
    public InputActionScriptableObject DrawSpectatorsAction;

    [SerializeField]
    public InputActionScriptableObject DrawPlayertagsAction;

    [SerializeField]
    public InputActionScriptableObject ToggleSpectateInvisibleAction;

    [SerializeField]
    public InputActionScriptableObject ToggleSpectateDebugAction;

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Update()
    {
        if (DrawChatAction.buttonDown)
        {
            DisplayController.Get().ToggleChatDisplayMode();
        }

        // SpectatorsUI.Get() and PlayerTag.Container are checked for null first, so these two
        // toggles do nothing in scenes that lack them.
        if (DrawSpectatorsAction.buttonDown && SpectatorsUI.Get() != null)
        {
            SpectatorsUI.Get().ToggleDisplayMode();
        }

        if (DrawPlayertagsAction.buttonDown && PlayerTag.Container != null)
        {
            // Flips the container's active state, so each press alternates between showing and
            // hiding all tags.
            PlayerTag.Container.SetActive(!PlayerTag.Container.activeSelf);
        }
    }
}
