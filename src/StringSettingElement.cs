/*
 * Binds a labelled TMP input field to up to three callbacks. Setup localizes the placeholder, sets
 * the content type and writes the starting text. OnValueChange passes each new string on as it is
 * and, when the number callbacks are set, as parsed float and int values.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using System;

using Rewired;
using TMPro;

/*
 * String setting
 */
public class StringSettingElement : MonoBehaviour
{
    [Header("References")]
    [SerializeField] public TMP_Text Label;
    [SerializeField] public TMP_InputField InputField;

    public UnityAction<string> OnStringValueChanged;
    public UnityAction<float> OnFloatValueChanged;
    public UnityAction<int> OnIntValueChanged;
    public float StepValue;

    // Setup
    public void Setup(string label, string current, string placeholder, TMP_InputField.ContentType type)
    {
        Label.text = label;

        // Padding between this game and l2Localization because l2Loc might measure differently
        GetComponent<LayoutElement>().preferredWidth += 18;

        // Input placeholder
        TMP_Text placeholdertext = InputField.placeholder as TMP_Text;
        placeholder = placeholder.l2Loc();
        // An empty localized placeholder falls back to a tinted PLACEHOLDER label.
        if (placeholder == "")
        {
            placeholdertext.text = "<color=#" + ColorUtility.ToHtmlStringRGBA(new Color(0.565f, 0.565f, 0.565f, 0.565f)) + ">PLACEHOLDER";
        }
        else
        {
            placeholdertext.text = placeholder;
        }

        InputField.contentType = type;
        SetValue(current);
    }

    // When we update a value
    public void OnValueChange(string value)
    {
        // Invoke
        if (OnStringValueChanged != null)
            OnStringValueChanged(value);

        // Parse
        if (OnFloatValueChanged != null)
        {
            float res = 0;
            // TryParse leaves res at 0 on failure, so text such as "abc" reports 0; float parsing
            // follows the current culture.
            float.TryParse(value, out res);
            OnFloatValueChanged(res);
        }

        if (OnIntValueChanged != null)
        {
            int res = 0;
            // Text such as "3.5" fails int parsing and reports 0.
            int.TryParse(value, out res);
            OnIntValueChanged(res);
        }
    }

    public void SetValue(string value)
    {
        InputField.text = value;
    }
}
