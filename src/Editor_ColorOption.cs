/*
 * Edits a CC3 colour through three text fields, one per channel, and shows it on a swatch image.
 * Init and LoadValue only store and redraw. Finishing an edit in any field, wired in Start, runs
 * InternalChange. That method rebuilds the colour from all three fields, redraws, raises
 * BeforeChange, writes the colour into the hooked field and then raises AfterChange, so
 * AfterChange listeners see the stored value.
 */
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public partial class Editor_ColorOption : Editor_SkyboxEditorBase
{
    [Header("Components")]
    public TextMeshProUGUI label;
    public TMP_InputField inputR;
    public TMP_InputField inputG;
    public TMP_InputField inputB;
    public Image colorImage;
    public Image hdrIcon;

    [Header("Internals")]
    public CC3 color;

    [Header("Sub-editors")]
    public Editor_SkyboxEditorBase hsv;
    public Editor_SkyboxEditorBase hex;
    public Editor_Button r1;
    public Editor_Button r2;
    public Editor_Button r3;

    /// <summary>
    /// Hooks the colour editor to a CC3 field and shows its value.
    /// </summary>
    public void Init(System.Reflection.FieldInfo field, object target, string labelText)
    {
        fieldToChange = field;
        objectToChange = target;
        label.text = labelText;
        LoadValue((CC3)field.GetValue(target));
    }

    /// <summary>
    /// Shows the channels as whole numbers and the swatch in the colour.
    /// </summary>
    public void Redraw()
    {
        // Each channel is shown through an int cast, so any fraction is dropped from the text.
        inputR.text = ((int)color.r).ToString();
        inputG.text = ((int)color.g).ToString();
        inputB.text = ((int)color.b).ToString();
        colorImage.color = color.ConvertToColor();
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public CC3 GetColor()
    {
        return color;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void Start()
    {
        inputR.onEndEdit.AddListener((string v) => { InternalChange(); });
        inputG.onEndEdit.AddListener((string v) => { InternalChange(); });
        inputB.onEndEdit.AddListener((string v) => { InternalChange(); });
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void LoadValue(CC3 newColor)
    {
        color = newColor;
        Redraw();
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void InternalChange()
    {
        // Text that does not parse as a whole number gives 0 for that channel. For example, R
        // "abc", G "128" and B "255" yield (0, 128, 255). No range is enforced here.
        int r = int.TryParse(inputR.text, out int _r) ? _r : 0;
        int g = int.TryParse(inputG.text, out int _g) ? _g : 0;
        int b = int.TryParse(inputB.text, out int _b) ? _b : 0;

        color = new CC3(r, g, b);
        Redraw();
        BeforeChange.Invoke();
        Changed();
        AfterChange.Invoke();
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void ChangeWithoutTriggeringEvent()
    {
        // Parses the same way as InternalChange, but only updates color: there is no redraw, no
        // event and no write to the field.
        int r = int.TryParse(inputR.text, out int _r) ? _r : 0;
        int g = int.TryParse(inputG.text, out int _g) ? _g : 0;
        int b = int.TryParse(inputB.text, out int _b) ? _b : 0;

        color = new CC3(r, g, b);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void Changed()
    {
        // CommitChange dereferences the field, so it runs only when both hook values are set.
        if (fieldToChange != null && objectToChange != null)
        {
            CommitChange(color);
        }
    }
}
