using Rewired;
using UnityEngine;

/// <summary>
/// The answers of the rebinding popups: a mapping that timed out is stopped, and a conflict is
/// answered with cancel, replace or add.
/// </summary>
public static class NeoInputManager
{
    /// <summary>
    /// Stops the bindings screen's listening input mapper.
    /// </summary>
    public static void CancelMapping()
    {
        foreach (InputBindingUI bindingUI in Object.FindObjectsOfType<InputBindingUI>())
        {
            if (bindingUI.InputMapper != null)
            {
                bindingUI.InputMapper.Stop();
            }
        }
    }

    public static InputMapper.ConflictResponse CancelRebinding()
    {
        return InputMapper.ConflictResponse.Cancel;
    }

    public static InputMapper.ConflictResponse ReplaceConflicting()
    {
        return InputMapper.ConflictResponse.Replace;
    }

    public static InputMapper.ConflictResponse AddConflicting()
    {
        return InputMapper.ConflictResponse.Add;
    }
}
