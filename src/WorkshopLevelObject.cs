/*
 * A list row for one workshop level: its data, delete and edit buttons, label, background and
 * missing, updated and all-right colors.
 */
using UnityEngine;
using TMPro;
using UnityEngine.UI;

public class WorkshopLevelObject : MonoBehaviour
{
    public WorkshopConductor.WorkshopLevel correspondingLevel;
    public GenericButton button_delete;
    public GenericButton button_edit;
    public TextMeshProUGUI label;
    public Image panelBackground;
    public Color color_missing, color_updated, color_allright;
}
