using UnityEngine;

public class GetMenuInput : MonoBehaviour
{
    [Header("Inputs")]
    public InputActionScriptableObject EscapeAction;
    public InputActionGroupScriptableObject GoUpInputAction;
    public InputActionGroupScriptableObject GoDownInputAction;
    public InputActionGroupScriptableObject GoLeftInputAction;
    public InputActionGroupScriptableObject GoRightInputAction;
    public InputActionGroupScriptableObject AcceptInputAction;
    public InputActionGroupScriptableObject CancelInputAction;
    public InputActionGroupScriptableObject PauseInputAction;
}
