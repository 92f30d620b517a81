// Stand-in for Rewired's controller maps and element maps: real bindings of actions to keyboard keys and mouse elements, saved as JSON.
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using UnityEngine;

namespace Rewired
{
    public enum ControllerType { Keyboard = 0, Mouse = 1, Joystick = 2, Custom = 20 }
    public enum ControllerElementType { Axis = 0, Button = 1 }
    public enum AxisRange { Full = 0, Positive = 1, Negative = 2 }
    public enum Pole { Positive = 0, Negative = 1 }
    public enum AxisType { None = 0, Normal = 1, Split = 2 }
    public enum InputActionType { Axis = 0, Button = 1 }

    [Flags]
    public enum ModifierKeyFlags { None = 0, Control = 1, Alt = 2, Shift = 4 }

    public struct ElementAssignment
    {
        public ControllerType type;
        public ControllerElementType elementType;
        public int elementIdentifierId;
        public AxisRange axisRange;
        public KeyCode keyboardKey;
        public ModifierKeyFlags modifierKeyFlags;
        public int actionId;
        public Pole axisContribution;
        public bool invert;
        public int elementMapId;

        public ElementAssignment(ControllerType type, ControllerElementType elementType, int elementIdentifierId, AxisRange axisRange, KeyCode keyboardKey, ModifierKeyFlags modifierKeyFlags, int actionId, Pole axisContribution, bool invert, int elementMapId = -1)
        {
            this.type = type;
            this.elementType = elementType;
            this.elementIdentifierId = elementIdentifierId;
            this.axisRange = axisRange;
            this.keyboardKey = keyboardKey;
            this.modifierKeyFlags = modifierKeyFlags;
            this.actionId = actionId;
            this.axisContribution = axisContribution;
            this.invert = invert;
            this.elementMapId = elementMapId;
        }
    }

    public class ActionElementMap
    {
        static int nextId;

        public readonly int id = nextId++;
        public ControllerMap controllerMap { get; internal set; }
        public int actionId { get; internal set; }
        public ControllerElementType elementType { get; internal set; }
        public int elementIdentifierId { get; internal set; }
        public AxisRange axisRange { get; internal set; }
        public KeyCode keyCode { get; internal set; }
        public ModifierKeyFlags modifierKeyFlags { get; internal set; }
        public Pole axisContribution { get; internal set; }
        public bool invert { get; internal set; }

        public KeyCode keyboardKeyCode => keyCode;

        public string elementIdentifierName
        {
            get
            {
                if (controllerMap.controllerType != ControllerType.Keyboard)
                    return DefaultInput.MouseElements[elementIdentifierId];
                string mods = string.Concat(new[] { ModifierKeyFlags.Control, ModifierKeyFlags.Shift, ModifierKeyFlags.Alt }
                    .Where(f => (modifierKeyFlags & f) != 0).Select(f => f + " + "));
                return mods + keyCode;
            }
        }

        public Controller.Element GetElement() => new Controller.Element(controllerMap.GetController());

        internal void Set(ElementAssignment a)
        {
            actionId = a.actionId;
            elementType = a.elementType;
            elementIdentifierId = a.elementIdentifierId;
            axisRange = a.axisRange;
            keyCode = a.keyboardKey;
            modifierKeyFlags = a.modifierKeyFlags;
            axisContribution = a.axisContribution;
            invert = a.invert;
        }

        internal ElementAssignment ToAssignment() =>
            new ElementAssignment(controllerMap.controllerType, elementType, elementIdentifierId, axisRange, keyCode, modifierKeyFlags, actionId, axisContribution, invert, id);

        internal bool SameElement(ElementAssignment a) =>
            elementType == a.elementType && elementIdentifierId == a.elementIdentifierId && modifierKeyFlags == a.modifierKeyFlags
            && (axisRange == AxisRange.Full || a.axisRange == AxisRange.Full || axisRange == a.axisRange);
    }

    public class ControllerMap
    {
        internal readonly List<ActionElementMap> elementMaps = new List<ActionElementMap>();

        public int categoryId { get; internal set; }
        public int layoutId { get; internal set; }
        public ControllerType controllerType { get; internal set; }
        public int controllerId { get; internal set; }
        public int ownerId { get; internal set; } = -1;
        public bool enabled { get; set; } = true;

        public IEnumerable<ActionElementMap> AllMaps => elementMaps;

        internal ControllerMap() { }

        internal static ControllerMap Create(ControllerType type, int categoryId, int layoutId)
        {
            ControllerMap map = type == ControllerType.Keyboard ? new KeyboardMap() : type == ControllerType.Mouse ? new MouseMap()
                : type == ControllerType.Joystick ? new JoystickMap() : new CustomControllerMap();
            map.controllerType = type;
            map.categoryId = categoryId;
            map.layoutId = layoutId;
            return map;
        }

        public Controller GetController() => ReInput.controllers.GetController(controllerType, controllerId);

        public int GetElementMapsWithAction(int actionId, List<ActionElementMap> results)
        {
            results.Clear();
            results.AddRange(elementMaps.Where(m => m.actionId == actionId));
            return results.Count;
        }

        internal List<ActionElementMap> Conflicts(ElementAssignment a) =>
            elementMaps.Where(m => m.id != a.elementMapId && m.SameElement(a)).ToList();

        public bool DoesElementAssignmentConflict(ElementAssignment assignment) => Conflicts(assignment).Count > 0;

        public bool ReplaceOrCreateElementMap(ElementAssignment assignment)
        {
            ActionElementMap map = elementMaps.FirstOrDefault(m => m.id == assignment.elementMapId);
            if (map == null)
            {
                map = new ActionElementMap { controllerMap = this };
                elementMaps.Add(map);
            }
            map.Set(assignment);
            // Always true, with no check of the action or element, while Rewired returns false
            // when an assignment cannot be made.
            return true;
        }

        internal void DeleteElementMap(ActionElementMap map) => elementMaps.Remove(map);

        public bool DeleteElementMap(int elementMapId) => elementMaps.RemoveAll(m => m.id == elementMapId) > 0;

        class Saved
        {
            public int categoryId;
            public int layoutId;
            public List<ElementAssignment> elements;
        }

        /// <summary>
        /// Writes this stub's own JSON shape of categoryId, layoutId and a list of element
        /// assignments, not Rewired's format. CreateFromJson reads back only this shape.
        /// </summary>
        public string ToJsonString() =>
            JsonConvert.SerializeObject(new Saved { categoryId = categoryId, layoutId = layoutId, elements = elementMaps.Select(m => m.ToAssignment()).ToList() });

        public static ControllerMap CreateFromJson(ControllerType controllerType, string json)
        {
            Saved saved;
            try
            {
                saved = JsonConvert.DeserializeObject<Saved>(json);
            }
            catch (JsonException)
            {
                return null;
            }
            if (saved?.elements == null)
                return null;
            ControllerMap map = Create(controllerType, saved.categoryId, saved.layoutId);
            foreach (ElementAssignment a in saved.elements)
                map.ReplaceOrCreateElementMap(a with { elementMapId = -1 });
            return map;
        }
    }

    public sealed class KeyboardMap : ControllerMap { }
    public sealed class MouseMap : ControllerMap { }
    public sealed class JoystickMap : ControllerMap { }
    public sealed class CustomControllerMap : ControllerMap { }
}
