/*
 * Edits a CV3 through three text fields, one per axis. Init and LoadValue only store and redraw.
 * Ending an edit in any field, wired in Start, runs InternalChange. That method rebuilds the
 * vector from all three fields, redraws, raises BeforeChange, writes the vector into the hooked
 * field and then raises AfterChange.
 */
using System;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public partial class Editor_VectorOption : Editor_SkyboxEditorBase
{
    [Header("Components")]
    public TextMeshProUGUI label;
    public TMP_InputField inputX;
    public TMP_InputField inputY;
    public TMP_InputField inputZ;

    [Header("Internals")]
    public CV3 vector;

    [Header("Sub-editors")]
    public Editor_SkyboxEditorBase input1;
    public Editor_SkyboxEditorBase input2;
    public Editor_SkyboxEditorBase input3;
    public Editor_Button r1;
    public Editor_Button r2;
    public Editor_Button r3;

    /// <summary>
    /// Hooks the vector editor to a CV3 field and shows its value.
    /// </summary>
    public void Init(System.Reflection.FieldInfo field, object target, string labelText)
    {
        fieldToChange = field;
        objectToChange = target;
        label.text = labelText;
        LoadValue((CV3)field.GetValue(target));
    }

    public void Redraw()
    {
        // The text uses the current culture's number format, which float.Parse below also reads.
        inputX.text = vector.x.ToString();
        inputY.text = vector.y.ToString();
        inputZ.text = vector.z.ToString();
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public CV3 GetVector()
    {
        return vector;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void Start()
    {
        inputX.onEndEdit.AddListener((string v) => { InternalChange(); });
        inputY.onEndEdit.AddListener((string v) => { InternalChange(); });
        inputZ.onEndEdit.AddListener((string v) => { InternalChange(); });
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void LoadValue(CV3 newVector)
    {
        vector = newVector;
        Redraw();
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void InternalChange()
    {
        // Each axis starts at 0 and keeps that value when its text fails to parse.
        float x = 0;
        float y = 0;
        float z = 0;
        
        try
        {
            // float.Parse throws on empty or non-numeric text, and the catch swallows the
            // exception. So "1.5", "x" and "" give (1.5, 0, 0).
            x = float.Parse(inputX.text);
        }
        catch (Exception e)
        {

        }

        try
        {
            y = float.Parse(inputY.text);
        }
        catch (Exception e)
        {

        }

        try
        {
            z = float.Parse(inputZ.text);
        }
        catch (Exception e)
        {

        }

        vector = new CV3(x, y, z);
        // Redrawing rewrites the fields, so rejected text is replaced by 0 before the listeners
        // run.
        Redraw();
        BeforeChange.Invoke();
        Changed();
        AfterChange.Invoke();
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void ChangeWithoutTriggeringEvent()
    {
        // Parses the same way as InternalChange, but only updates vector: there is no redraw, no
        // event and no write to the field.
        float x = 0;
        float y = 0;
        float z = 0;

        try
        {
            x = float.Parse(inputX.text);
        }
        catch (Exception e)
        {

        }

        try
        {
            y = float.Parse(inputY.text);
        }
        catch (Exception e)
        {

        }

        try
        {
            z = float.Parse(inputZ.text);
        }
        catch (Exception e)
        {

        }

        vector = new CV3(x, y, z);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void Changed()
    {
        // Writes only when both hook values are set, because CommitChange dereferences the field.
        if (fieldToChange != null && objectToChange != null)
        {
            CommitChange(vector);
        }
    }
}
