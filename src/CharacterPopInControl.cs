using UnityEngine;

/// <summary>
/// Pops the garage's display character in or out of view.
/// </summary>
public class CharacterPopInControl : MonoBehaviour
{
    public GameObject character;

    /// <summary>
    /// Shows the character when it is hidden and hides it when it is shown.
    /// </summary>
    public void k16_ForcePopInOut()
    {
        character.SetActive(!character.activeSelf);
    }
}
