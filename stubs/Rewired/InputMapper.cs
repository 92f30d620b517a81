// Stand-in for Rewired's InputMapper: while started it polls UnityEngine.Input each frame and binds the first key or mouse element pressed.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Rewired
{
    public class ElementAssignmentConflictInfo
    {
        public Controller.Element element;
        public InputAction action;
    }

    public class InputMapper
    {
        public enum ConflictResponse { Cancel, Replace, Add }

        public class Options
        {
            public float timeout = 5f;
            public bool ignoreMouseXAxis;
            public bool ignoreMouseYAxis;
            public bool checkForConflicts = true;
        }

        public class Context
        {
            public int actionId;
            public AxisRange actionRange;
            public ControllerMap controllerMap;
            public ActionElementMap actionElementMapToReplace;
        }

        public class ConflictFoundEventData
        {
            public IList<ElementAssignmentConflictInfo> conflicts;
            public string actionName;
            /// <summary>
            /// Nothing in this stub sets isProtected, so it is always false. In Rewired it marks a
            /// conflict with a protected binding that cannot be replaced.
            /// </summary>
            public bool isProtected;
            public Action<ConflictResponse> responseCallback;
        }

        public class InputMappedEventData { }
        public class StoppedEventData { }

        static readonly KeyCode[] Modifiers = { KeyCode.LeftControl, KeyCode.RightControl, KeyCode.LeftShift, KeyCode.RightShift, KeyCode.LeftAlt, KeyCode.RightAlt };

        public Options options = new Options();
        public event Action<InputMappedEventData> InputMappedEvent;
        public event Action<ConflictFoundEventData> ConflictFoundEvent;
        public event Action<StoppedEventData> StoppedEvent;

        Context context;
        float startTime;
        bool waitingForResponse;
        KeyCode pendingModifier;

        public void Start(Context context)
        {
            this.context = context;
            startTime = Time.realtimeSinceStartup;
            waitingForResponse = false;
            pendingModifier = KeyCode.None;
            if (!ReInput.listening.Contains(this))
                ReInput.listening.Add(this);
        }

        public void Stop()
        {
            if (!ReInput.listening.Remove(this))
                return;
            StoppedEvent?.Invoke(new StoppedEventData());
        }

        internal void Poll()
        {
            if (waitingForResponse)
                return;
            if (options.timeout > 0f && Time.realtimeSinceStartup - startTime >= options.timeout)
            {
                Stop();
                return;
            }
            // Any controller type other than keyboard or mouse finds nothing here, so a joystick
            // map can only time out. Rewired's InputMapper also polls joysticks.
            ElementAssignment? found = context.controllerMap.controllerType == ControllerType.Keyboard ? PollKeyboard()
                : context.controllerMap.controllerType == ControllerType.Mouse ? PollMouse() : null;
            if (found is ElementAssignment assignment)
                Found(assignment);
        }

        ElementAssignment? Assignment(ControllerElementType type, int elementId, AxisRange range, KeyCode key, ModifierKeyFlags mods) =>
            new ElementAssignment(context.controllerMap.controllerType, type, elementId, range, key, mods, context.actionId,
                context.actionRange == AxisRange.Negative ? Pole.Negative : Pole.Positive, false, context.actionElementMapToReplace?.id ?? -1);

        // A key binds with the modifiers held; a modifier key released alone binds by itself.
        ElementAssignment? PollKeyboard()
        {
            foreach (KeyCode key in Enum.GetValues<KeyCode>())
            {
                if (key == KeyCode.None || key >= KeyCode.Mouse0 || Modifiers.Contains(key) || !Input.GetKeyDown(key))
                    continue;
                ModifierKeyFlags mods = ModifierKeyFlags.None;
                foreach (ModifierKeyFlags f in new[] { ModifierKeyFlags.Control, ModifierKeyFlags.Shift, ModifierKeyFlags.Alt })
                    if (Keyboard.Held(f))
                        mods |= f;
                return Assignment(ControllerElementType.Button, (int)key, AxisRange.Full, key, mods);
            }
            foreach (KeyCode key in Modifiers)
            {
                if (Input.GetKeyDown(key))
                    pendingModifier = key;
                else if (Input.GetKeyUp(key) && pendingModifier == key)
                    return Assignment(ControllerElementType.Button, (int)key, AxisRange.Full, key, ModifierKeyFlags.None);
            }
            return null;
        }

        ElementAssignment? PollMouse()
        {
            for (int button = 0; button < 3; button++)
                if (Input.GetMouseButtonDown(button))
                    return Assignment(ControllerElementType.Button, 3 + button, AxisRange.Full, KeyCode.None, ModifierKeyFlags.None);
            for (int axis = 0; axis < 3; axis++)
            {
                float v = Mouse.Value(axis);
                if (axis == 0 && options.ignoreMouseXAxis || axis == 1 && options.ignoreMouseYAxis || Math.Abs(v) < 0.5f)
                    continue;
                AxisRange range = context.actionRange == AxisRange.Full ? AxisRange.Full : v > 0f ? AxisRange.Positive : AxisRange.Negative;
                return Assignment(ControllerElementType.Axis, axis, range, KeyCode.None, ModifierKeyFlags.None);
            }
            return null;
        }

        // Conflicts are the map's other element maps on the same element; with no listener the new binding replaces them.
        void Found(ElementAssignment assignment)
        {
            ControllerMap map = context.controllerMap;
            List<ActionElementMap> conflicts = options.checkForConflicts ? map.Conflicts(assignment) : new List<ActionElementMap>();
            if (conflicts.Count == 0 || ConflictFoundEvent == null)
            {
                Respond(assignment, conflicts, ConflictResponse.Replace);
                return;
            }
            waitingForResponse = true;
            Controller controller = map.GetController();
            ConflictFoundEvent(new ConflictFoundEventData
            {
                conflicts = conflicts.Select(c => new ElementAssignmentConflictInfo { element = new Controller.Element(controller), action = ReInput.mapping.GetAction(c.actionId) }).ToList(),
                actionName = ReInput.mapping.GetAction(assignment.actionId)?.name,
                responseCallback = response => Respond(assignment, conflicts, response),
            });
        }

        void Respond(ElementAssignment assignment, List<ActionElementMap> conflicts, ConflictResponse response)
        {
            waitingForResponse = false;
            if (response != ConflictResponse.Cancel)
            {
                if (response == ConflictResponse.Replace)
                    conflicts.ForEach(context.controllerMap.DeleteElementMap);
                context.controllerMap.ReplaceOrCreateElementMap(assignment);
                InputMappedEvent?.Invoke(new InputMappedEventData());
            }
            Stop();
        }
    }
}
