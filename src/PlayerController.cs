using UnityEngine;

/// <summary>
/// Marks a player's driven object and points at the player's manager.
/// </summary>
public class PlayerController : MonoBehaviour
{
    public PlayerManager manager;

    /// <summary>
    /// The controller the player uses, and the colors of the player's skin.
    /// </summary>
    public Rewired.Controller controller;

    public SkinSettings skinSettings = new SkinSettings();

    [System.Serializable]
    public class SkinSettings
    {
        public Color color1;
    }
}
