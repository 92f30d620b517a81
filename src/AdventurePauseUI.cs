using UnityEngine;

public class AdventurePauseUI : BaseUI
{
    /// <summary>
    /// [Header] only labels this group in the inspector and has no runtime effect.
    /// </summary>
    [Header("References")]
    [SerializeField]
    public PauseHandler PauseHandler;
    [SerializeField]
    public AvonturenKaartScript Adventure;
    [SerializeField]
    public SettingsUI SettingsUI;
}
