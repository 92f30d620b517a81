// The host's helpers for the scene files: objects, texts and buttons laid out and wired as a scene file holds them.
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace Start
{
    public static class SceneParts
    {
        public static T Add<T>(string name, Transform parent) where T : Component
        {
            var gameObject = new GameObject(name);
            gameObject.transform.SetParent(parent, false);
            return gameObject.GetComponent<T>() ?? gameObject.AddComponent<T>();
        }

        // A UI object: its transform is a RectTransform.
        public static RectTransform Panel(string name, Transform parent, bool active = true)
        {
            var gameObject = new GameObject(name, typeof(RectTransform));
            gameObject.transform.SetParent(parent, false);
            gameObject.SetActive(active);
            return (RectTransform)gameObject.transform;
        }

        public static T UI<T>(string name, Transform parent) where T : Component => Panel(name, parent).gameObject.AddComponent<T>();

        public static TMP_Text Text(string name, Transform parent, string text = "")
        {
            TMP_Text label = UI<TextMeshProUGUI>(name, parent);
            label.text = text;
            return label;
        }

        // A menu button: the pointer's Button hands the click to the GenericButton, whose onClick holds the action.
        public static GenericButton Button(string name, Transform parent, string label, UnityAction action)
        {
            var button = UI<GenericButton>(name, parent);
            button.buttonImage = button.gameObject.AddComponent<Image>();
            button.normalColor = Color.white;
            button.normalColor_disabled = Color.gray;
            button.buttonText = Text("Text", button.transform, label);
            button.gameObject.AddComponent<Button>().onClick.AddListener(button.ExternalInvokeOnClick);
            if (action != null) button.onClick.AddListener(action);
            return button;
        }
    }
}
