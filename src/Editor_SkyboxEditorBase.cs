/*
 * Base for the skybox editor widgets. It holds the before and after UnityEvents and the field and
 * object that a widget writes to by reflection. Subclasses set this hook through their Init or
 * through SetupTheThing, and they write values with CommitChange.
 */
using System.Reflection;
using UnityEngine;
using UnityEngine.Events;

public class Editor_SkyboxEditorBase : MonoBehaviour
{
    [Header("Hookup")]
    public UnityEvent AfterChange;
    public UnityEvent BeforeChange;
    public FieldInfo fieldToChange;
    public object objectToChange;

    /// <summary>
    /// Raised after each change, with the new value already written.
    /// </summary>
    public UnityEvent event_Changed => AfterChange;

    public RectTransform internalRectTransform;
    public RectTransform rectTransform
    {
        get
        {
            if (internalRectTransform == null)
            {
                // This is null when the object has no RectTransform, and it is tried again on each
                // access.
                internalRectTransform = transform as RectTransform;
            }

            return internalRectTransform;
        }
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void SetupTheThing(UnityAction _changeCall, UnityAction _beforeChangeCall, FieldInfo _fieldToChange, object _objectToChange)
    {
        // Listeners are added, not replaced, so calling this twice registers each call twice.
        AfterChange.AddListener(_changeCall);
        BeforeChange.AddListener(_beforeChangeCall);
        fieldToChange = _fieldToChange;
        objectToChange = _objectToChange;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void OnDestroy()
    {
        if (AfterChange != null)
        {
            // Only the AfterChange listeners are removed; BeforeChange keeps its listeners.
            AfterChange.RemoveAllListeners();
        }
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void CommitChange(object valueToChange)
    {
        // The value must match the field's type. Subclasses check both hook values for null before
        // calling this.
        fieldToChange.SetValue(objectToChange, valueToChange);
    }
}
