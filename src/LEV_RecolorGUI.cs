using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

/// <summary>
/// Recolours the editor UI from the scene's colour scheme: the buttons' colours, the panels'
/// backgrounds, then whatever listens to recolorGUI.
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
        LEV_ColorScheme scheme = FindObjectOfType<LEV_ColorScheme>();
        central.UI.normalColor = scheme.buttonNormal;
        central.UI.hoverColor = scheme.buttonHover;
        central.UI.clickColor = scheme.buttonClick;
        central.UI.selectedColor = scheme.buttonSelection;
        toolbar.color = scheme.backgroundToolbar;
        inspector.color = scheme.backgroundInspector;
        settingsPanel.color = scheme.backgroundSettings;
        saveLoadPanel.color = scheme.backgroundSettings;
        pausePanel.color = scheme.backgroundSettings;
        areYouSurePanel.color = scheme.areYouSurePanel;
        recolorGUI.Invoke();
    }
}
