// Stand-in for Rewired's controllers: the keyboard and mouse read UnityEngine.Input; joysticks are devices and none are attached.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Rewired
{
    public struct ControllerIdentifier
    {
        public ControllerType controllerType;
        public Guid hardwareTypeGuid;
        public string hardwareIdentifier;
    }

    public class ControllerElementIdentifier
    {
        public string descriptiveName;
        public string positiveDescriptiveName;
        public string negativeDescriptiveName;
    }

    public class ControllerStatusChangedEventArgs
    {
        public readonly ControllerType controllerType;
        public readonly int controllerId;
        public readonly Controller controller;
    }

    public class ControllerAssignmentChangedEventArgs { }

    public abstract class Controller
    {
        public class Element
        {
            public readonly Controller controller;

            internal Element(Controller controller) => this.controller = controller;
        }

        public class Axis : Element
        {
            public float value;
            public float deadZone;

            internal Axis(Controller controller) : base(controller) { }
        }

        public int id { get; protected set; }
        public ControllerType type { get; protected set; }
        public string name { get; protected set; }
        public ControllerIdentifier identifier { get; protected set; }

        internal abstract string ElementName(int elementIdentifierId);

        // The element map's value: 1 for a held button, the axis value for an axis, within its axis range.
        internal abstract float Read(ActionElementMap map);

        public ControllerElementIdentifier GetElementIdentifierById(int elementIdentifierId)
        {
            string name = ElementName(elementIdentifierId);
            return new ControllerElementIdentifier { descriptiveName = name, positiveDescriptiveName = name + " +", negativeDescriptiveName = name + " -" };
        }
    }

    public sealed class Keyboard : Controller
    {
        internal Keyboard()
        {
            type = ControllerType.Keyboard;
            name = "Keyboard";
            identifier = new ControllerIdentifier { controllerType = type, hardwareTypeGuid = new Guid("3c0a3e59-5b63-4c2b-9e25-3d5c4a6b0001"), hardwareIdentifier = "Keyboard" };
        }

        internal override string ElementName(int elementIdentifierId) => ((KeyCode)elementIdentifierId).ToString();

        internal static bool Held(ModifierKeyFlags flags) =>
            ((flags & ModifierKeyFlags.Control) == 0 || Input.GetKey(KeyCode.LeftControl) || Input.GetKey(KeyCode.RightControl))
            && ((flags & ModifierKeyFlags.Shift) == 0 || Input.GetKey(KeyCode.LeftShift) || Input.GetKey(KeyCode.RightShift))
            && ((flags & ModifierKeyFlags.Alt) == 0 || Input.GetKey(KeyCode.LeftAlt) || Input.GetKey(KeyCode.RightAlt));

        internal override float Read(ActionElementMap map) => Input.GetKey(map.keyCode) && Held(map.modifierKeyFlags) ? 1f : 0f;
    }

    public sealed class Mouse : Controller
    {
        internal Mouse()
        {
            type = ControllerType.Mouse;
            name = "Mouse";
            identifier = new ControllerIdentifier { controllerType = type, hardwareTypeGuid = new Guid("3c0a3e59-5b63-4c2b-9e25-3d5c4a6b0002"), hardwareIdentifier = "Mouse" };
        }

        internal override string ElementName(int elementIdentifierId) => DefaultInput.MouseElements[elementIdentifierId];

        internal static float Value(int elementIdentifierId) => elementIdentifierId switch
        {
            0 => Input.GetAxis("Mouse X"),
            1 => Input.GetAxis("Mouse Y"),
            2 => Input.mouseScrollDelta.y,
            _ => Input.GetKey(KeyCode.Mouse0 + (elementIdentifierId - 3)) ? 1f : 0f,
        };

        internal override float Read(ActionElementMap map)
        {
            float v = Value(map.elementIdentifierId);
            return map.axisRange == AxisRange.Positive ? Math.Max(v, 0f) : map.axisRange == AxisRange.Negative ? Math.Max(-v, 0f) : v;
        }
    }

    public sealed class Joystick : Controller
    {
        public string hardwareIdentifier;
        public Guid deviceInstanceGuid;
        public CalibrationMap calibrationMap;
        public IList<Axis> Axes;

        Joystick() { }

        /// <summary>
        /// Ignores its argument, while Rewired's method loads the calibration from the JSON into
        /// the joystick.
        /// </summary>
        public void ImportCalibrationMapFromJsonString(string json) { }

        internal override string ElementName(int elementIdentifierId) => "";

        internal override float Read(ActionElementMap map) => 0f;
    }

    public class CalibrationMap
    {
        public IList<AxisCalibration> Axes;

        /// <summary>
        /// Always gives "{}" whatever the axes hold, while Rewired writes out the calibration
        /// values.
        /// </summary>
        public string ToJsonString() => "{}";
    }

    public class AxisCalibration
    {
        public float calibratedMax = 1f;
        public float calibratedMin = -1f;
        public float calibratedZero;
        public float deadZone;
        public bool invert;
        public float positiveCalibratedValue;
        public float negativeCalibratedValue;

        public AxisCalibration(Controller.Axis axis) { }
    }
}
