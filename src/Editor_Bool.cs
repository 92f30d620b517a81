/*
 * A UI toggle keeps a bool in internalValue, shows it with one of two sprites and writes it into a
 * target object's field by reflection. Init reads the field and redraws without raising any event.
 * LoadValue and Toggle instead go through FinalizeAndChange, which redraws, raises BeforeChange,
 * commits the value and then raises AfterChange. The allow flag gates that whole sequence.
 */
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class Editor_Bool : Editor_SkyboxEditorBase
{
    [Header("Components")]
    public TextMeshProUGUI label;
    public Image toggleImage;
    public Sprite toggleOn;
    public Sprite toggleOff;

    [Header("Internals")]
    public bool internalValue = false;
    /// <summary>
    /// While this is false, FinalizeAndChange does nothing, though internalValue has still changed.
    /// Start sets it back to true.
    /// </summary>
    public bool allow = true;

    /// <summary>
    /// Hooks the toggle to a bool field and shows its value; the last text is not shown.
    /// </summary>
    public void Init(System.Reflection.FieldInfo field, object target, string labelText, string description)
    {
        fieldToChange = field;
        objectToChange = target;
        label.text = labelText;
        internalValue = (bool)field.GetValue(target);
        Redraw();
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public bool GetValue()
    {
        return internalValue;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void Start()
    {
        // So a false value set in the inspector only blocks changes made before Start.
        Allow();
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void Allow()
    {
        allow = true;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void LoadValue(bool newValue)
    {
        internalValue = newValue;
        FinalizeAndChange();
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void Toggle()
    {
        internalValue = !internalValue;
        FinalizeAndChange();
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void Redraw()
    {
        toggleImage.sprite = internalValue ? toggleOn : toggleOff;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void FinalizeAndChange()
    {
        if (allow)
        {
            Redraw();
            BeforeChange.Invoke();

            // Without a hooked field the events still fire, but nothing is written.
            if (fieldToChange != null && objectToChange != null)
            {
                CommitChange(internalValue);
            }

            AfterChange.Invoke();
        }
    }
}
