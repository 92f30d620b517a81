/*
 * Editor UI colors: button states, inspector, toolbar and settings backgrounds, the confirmation
 * panel and hotkeys; the component is marked to run in edit mode.
 */
using UnityEngine;
using UnityEngine.UI;

[ExecuteInEditMode]
public class LEV_ColorScheme : MonoBehaviour
{
    public Color buttonNormal;
    public Color buttonHover;
    public Color buttonClick;
    public Color buttonSelection;
    public Color backgroundInspector;
    public Color backgroundToolbar;
    public Color backgroundSettings;
    public Color areYouSurePanel;
    public Color hotkeyColor;
}
