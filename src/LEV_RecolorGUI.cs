using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

/// <summary>
/// Holds the panel images and an event for recoloring the editor UI; Start does nothing.
/// </summary>
public class LEV_RecolorGUI : MonoBehaviour
{
    //references
    public LEV_LevelEditorCentral central;

    public UnityEvent recolorGUI;
    public Image toolbar; //Top part of the UI
    public Image inspector; //Right inspecting panel
    public Image settingsPanel; //The main settings panel
    public Image saveLoadPanel;
    public Image pausePanel;
    public Image areYouSurePanel;

    public void Start()
    {
    }
}
