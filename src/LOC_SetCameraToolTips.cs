/*
 * Writes one tooltip line per camera action into two texts, a keyboard list and a controller list,
 * and rebuilds both whenever the component is enabled.
 */
using UnityEngine;
using TMPro;

public class LOC_SetCameraToolTips : MonoBehaviour
{
    public TextMeshProUGUI tooltips;
    public TextMeshProUGUI tooltipsController;

    [Header("Inputs")]
    [SerializeField]
    public InputActionScriptableObject TooltipAction;
    [SerializeField]
    public InputActionScriptableObject UpDownAction;
    [SerializeField]
    public InputActionScriptableObject LeftRightAction;
    [SerializeField]
    public InputActionScriptableObject ForwardBackwardsAction;
    [SerializeField]
    public InputActionScriptableObject ZoomAction;
    [SerializeField]
    public InputActionScriptableObject RollAction;
    [SerializeField]
    public InputActionScriptableObject ResetRollAction;
    [SerializeField]
    public InputActionScriptableObject FasterAction;
    [SerializeField]
    public InputActionScriptableObject SlowerAction;
    [SerializeField]
    public InputActionScriptableObject Time1Action;
    [SerializeField]
    public InputActionScriptableObject TimeSlowAction;
    [SerializeField]
    public InputActionScriptableObject Time0Action;

    public string newline;

    /// <summary>
    /// Runs on every enable, so a key rebound while the component was disabled shows up the next
    /// time it opens.
    /// </summary>
    public void OnEnable()
    {
        this.newline = System.Environment.NewLine;
        // The array order is the order of the lines, and the tooltip toggle action comes last.
        InputActionScriptableObject[] actions = { this.UpDownAction, this.LeftRightAction, this.ForwardBackwardsAction, this.ZoomAction, this.RollAction, this.ResetRollAction, this.FasterAction, this.SlowerAction, this.Time1Action, this.TimeSlowAction, this.Time0Action, this.TooltipAction };
        // Both texts are cleared first because the loop appends; without this, each enable would
        // add another full copy of the list.
        this.tooltips.text = "";
        this.tooltipsController.text = "";
        // One line an action: its key (on the keyboard, the first key bound to it now), then its name.
        foreach (InputActionScriptableObject action in actions)
        {
            this.tooltips.text += action.RegularKey + " - " + action.Name + this.newline;
            // The controller text gets the same line, with the action's localized controller name
            // in place of the key.
            this.tooltipsController.text += action.GetLocalizedControllerName() + " - " + action.Name + this.newline;
        }
    }
}
