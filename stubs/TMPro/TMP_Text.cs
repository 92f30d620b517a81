// Stand-in for TextMeshPro's text components (TMP_Text, TextMeshProUGUI, TextMeshPro): keep their text and settings, draw nothing.
using UnityEngine;
using UnityEngine.UI;

namespace TMPro
{
    public abstract class TMP_Text : MaskableGraphic
    {
        public string text { get; set; } = "";
        public float fontSize { get; set; } = 36f;
        public bool autoSizeTextContainer { get; set; }
        public Vector4 margin { get; set; }
        public FontStyles fontStyle { get; set; }

        // The text's links, read from its <link> tags.
        public TMP_TextInfo textInfo => new TMP_TextInfo(text);

        public void SetText(string sourceText)
        {
            text = sourceText;
        }
    }

    public class TextMeshProUGUI : TMP_Text
    {
    }

    public class TextMeshPro : TMP_Text
    {
    }
}
