// The console is the player's keyboard, pointer and screen. A line is one of: key names (UnityEngine.KeyCode),
// held for one frame; "click NAME [N]", the pointer clicking the active UI object of that name (the Nth of them);
// "type NAME TEXT", TEXT typed into that input field and ended as Enter ends it; "screen", the active UI of the
// loaded scenes; "touch NAME [N]", the player's soapbox entering the trigger of that name.
// "mouse X Y [left] [right] [middle]", the pointer in the 3D view.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Start
{
    public static class HostConsole
    {
        // Runs one line and the frames that it takes; returns false when the line can't be done.
        public static bool Run(string line)
        {
            string[] words = line.Trim().Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0) return true;
            switch (words[0])
            {
                case "screen":
                    Console.Write(Screen());
                    return true;
                case "click":
                    string name = line.Trim().Substring(6).Trim();
                    int space = name.LastIndexOf(' ');
                    return space > 0 && int.TryParse(name.Substring(space + 1), out int nthClick) ? Click(name.Substring(0, space), nthClick) : Click(name);
                case "type":
                    return words.Length >= 2 && Type(words[1], words.Length == 3 ? words[2] : "");
                case "touch":
                    return words.Length >= 2 && Touch(words[1], words.Length == 3 && int.TryParse(words[2], out int nth) ? nth : 1);
                case "mouse":
                    return Mouse(line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries));
                default:
                    return Keys(words.Length == 1 ? words[0] : line);
            }
        }

        static bool Keys(string line)
        {
            var keys = new List<KeyCode>();
            foreach (string name in line.Split(' ', StringSplitOptions.RemoveEmptyEntries))
            {
                if (Enum.TryParse(name, true, out KeyCode key)) keys.Add(key);
                else
                {
                    Console.Error.WriteLine("No such key: " + name);
                    return false;
                }
            }
            foreach (KeyCode key in keys) Input.SetKey(key, true);
            Frames.Step();
            foreach (KeyCode key in keys) Input.SetKey(key, false);
            Frames.Step();
            return true;
        }

        // The mouse moves to X Y (pixels from the bottom left of the screen) with the named buttons held and the others
        // released; they stay so until the next mouse line. Two frames run: a pressed button goes down, then is held.
        static bool Mouse(string[] words)
        {
            string[] buttons = { "left", "right", "middle" };
            if (words.Length < 3 || !float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float x)
                || !float.TryParse(words[2], NumberStyles.Float, CultureInfo.InvariantCulture, out float y) || words.Skip(3).Any(w => !buttons.Contains(w)))
            {
                Console.Error.WriteLine("Usage: mouse X Y [left] [right] [middle]");
                return false;
            }
            Input.SetMousePosition(new Vector3(x, y, 0f));
            for (int i = 0; i < buttons.Length; i++) Input.SetMouseButton(i, words.Skip(3).Contains(buttons[i]));
            Frames.Step();
            Frames.Step();
            return true;
        }

        // The object that the pointer is on since the last click.
        static GameObject pointed;

        // The pointer leaves the object it was on and enters this one, presses and clicks it: its pointer handlers,
        // then a Toggle flips and an input field is selected, as Unity's event system does.
        public static bool Click(string name, int nth = 1)
        {
            GameObject target = Find(name, nth);
            if (target == null) return false;
            var data = new PointerEventData(EventSystem.current);
            if (pointed != null && pointed != target)
                foreach (IPointerExitHandler handler in pointed.GetComponents<IPointerExitHandler>()) handler.OnPointerExit(data);
            pointed = target;
            foreach (IPointerEnterHandler handler in target.GetComponents<IPointerEnterHandler>()) handler.OnPointerEnter(data);
            foreach (IPointerDownHandler handler in target.GetComponents<IPointerDownHandler>()) handler.OnPointerDown(data);
            foreach (IPointerClickHandler handler in target.GetComponents<IPointerClickHandler>()) handler.OnPointerClick(data);
            Toggle toggle = target.GetComponent<Toggle>();
            if (toggle != null && toggle.interactable) toggle.isOn = !toggle.isOn;
            Selectable selectable = target.GetComponent<Selectable>();
            if (selectable != null && selectable.interactable && EventSystem.current != null) EventSystem.current.SetSelectedGameObject(target);
            Frames.Step();
            return true;
        }

        public static bool Type(string name, string text)
        {
            GameObject target = Find(name);
            TMP_InputField field = target == null ? null : target.GetComponentInChildren<TMP_InputField>();
            if (field == null)
            {
                Console.Error.WriteLine("No input field: " + name);
                return false;
            }
            field.OnSelect(null);
            field.text = text;
            field.DeactivateInputField();
            Frames.Step();
            return true;
        }

        // The player's soapbox enters the trigger of the active object of that name (the nth of them, in the
        // scene's order): its OnTriggerEnter, a frame later OnTriggerStay, then OnTriggerExit, as a contact would; the
        // soapbox gets them too, with the trigger's collider.
        public static bool Touch(string name, int nth)
        {
            GameObject target = UnityEngine.Object.FindObjectsOfType<Collider>()
                .Select(c => c.gameObject)
                .Where(go => go.name == name && go.activeInHierarchy)
                .Distinct()
                .Skip(nth - 1)
                .FirstOrDefault();
            New_ControlCar car = UnityEngine.Object.FindObjectOfType<New_ControlCar>();
            if (target == null || car == null)
            {
                Console.Error.WriteLine(target == null ? "No trigger named: " + name : "No soapbox");
                return false;
            }
            Collider soapbox = car.GetComponent<Collider>();
            Collider trigger = target.GetComponent<Collider>();
            foreach (string message in new[] { "OnTriggerEnter", "OnTriggerStay", "OnTriggerExit" })
            {
                target.SendMessage(message, soapbox, SendMessageOptions.DontRequireReceiver);
                car.gameObject.SendMessage(message, trigger, SendMessageOptions.DontRequireReceiver);
                Frames.Step();
            }
            return true;
        }

        static GameObject Find(string name, int nth = 1)
        {
            GameObject found = UnityEngine.Object.FindObjectsOfType<Transform>()
                .Select(t => t.gameObject)
                .Where(go => go.name == name && go.activeInHierarchy)
                .OrderByDescending(go => go.GetComponent<Selectable>() != null || go.GetComponent<IEventSystemHandler>() != null)
                .Skip(nth - 1)
                .FirstOrDefault();
            if (found == null) Console.Error.WriteLine("Nothing active named: " + name);
            return found;
        }

        // The active UI objects, one a line, indented by hierarchy, with their texts and values.
        public static string Screen()
        {
            var screen = new StringBuilder();
            foreach (Transform root in UnityEngine.Object.FindObjectsOfType<Transform>().Where(t => t.parent == null))
                Print(root, 0, screen);
            return screen.ToString();
        }

        static void Print(Transform node, int depth, StringBuilder screen)
        {
            if (!node.gameObject.activeInHierarchy) return;
            bool ui = node is RectTransform;
            if (ui)
            {
                screen.Append(' ', depth * 2).Append(node.name);
                Describe(node.gameObject, screen);
                screen.AppendLine();
            }
            for (int i = 0; i < node.childCount; i++) Print(node.GetChild(i), ui ? depth + 1 : depth, screen);
        }

        static void Describe(GameObject gameObject, StringBuilder screen)
        {
            foreach (Component component in gameObject.GetComponents<Component>())
            {
                switch (component)
                {
                    case TMP_Text text: screen.Append(" \"").Append(text.text).Append('"'); break;
                    case TMP_InputField field: screen.Append(" [input \"").Append(field.text).Append("\"]"); break;
                    case Toggle toggle: screen.Append(toggle.isOn ? " [x]" : " [ ]"); break;
                    case Slider slider: screen.Append(" [slider ").Append(slider.value).Append(']'); break;
                    case Button _: screen.Append(" [button]"); break;
                    case GenericButton button when gameObject.GetComponent<Button>() == null:
                        screen.Append(button.SLIDER != null ? "" : " [button]"); break;
                }
                if (component is GenericButton generic && generic.disabled) screen.Append(" (disabled)");
            }
        }
    }
}
