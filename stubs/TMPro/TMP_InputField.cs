// Stand-in for TextMeshPro's TMP_InputField: keeps its text and focus; selecting focuses it and leaving it ends the edit.
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace TMPro
{
    public class TMP_InputField : Selectable
    {
        public enum ContentType { Standard }

        public UnityEvent<string> onEndEdit = new UnityEvent<string>();
        public UnityEvent<string> onSelect = new UnityEvent<string>();
        public Graphic placeholder;
        public ContentType contentType { get; set; }
        public bool readOnly { get; set; }
        public int caretPosition { get; set; }
        /// <summary>
        /// Changes only when set in code, as this stub reads no keys, unlike TextMeshPro's field,
        /// which edits it from typing.
        /// </summary>
        public string text { get; set; } = "";
        public bool isFocused { get; private set; }

        public override void OnSelect(BaseEventData eventData)
        {
            base.OnSelect(eventData);
            onSelect.Invoke(text);
            isFocused = true;
        }

        public override void OnDeselect(BaseEventData eventData)
        {
            DeactivateInputField();
            base.OnDeselect(eventData);
        }

        public void DeactivateInputField(bool clearSelection = false)
        {
            if (!isFocused)
                return;
            isFocused = false;
            onEndEdit.Invoke(text);
        }
    }
}
