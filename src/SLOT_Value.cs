/*
 * Shows and steps one numeric bridge slot. The plus and minus buttons add or subtract valueStep,
 * five times that with Shift held, then wrap or clamp to the range. The result is stored in the
 * bridge and the number is redrawn. External updates for this slot reread the value and any
 * override string from the bridge. The arrow captions are chosen from the GameObject's name and
 * the Shift state. UpdateBridgeValue pushes the local value to the bridge when the two differ,
 * unless the hold flag is set.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using TMPro;

public class SLOT_Value : MonoBehaviour
{
    #region Script Variables
    public LEV_LevelEditorCentral central;

    public RectTransform rectTransform;
    public LEV_InspectorBridge bridge;
    public int nr = 0;

    /// <summary>
    /// Local copy of the slot's value. The bridge holds the stored one, and overrideString, when
    /// not empty, is shown instead of the number.
    /// </summary>
    public float value = 0;
    public string overrideString = "";

    /// <summary>
    /// The range is applied only when stepping. Values arriving through external updates or
    /// UpdateBridgeValue are not limited to it.
    /// </summary>
    public float minValue = 0;
    public float maxValue = 10;
    public float valueStep = 1;

    /// <summary>
    /// When true, stepping past an end wraps to the other end; otherwise it clamps.
    /// </summary>
    public bool loopValue = false;
    /// <summary>
    /// Affects only the displayed text; value itself keeps its fractional part.
    /// </summary>
    public bool roundValue = false;

    public TextMeshProUGUI label;
    public TextMeshProUGUI number;

    public TextMeshProUGUI plusArrow;
    public TextMeshProUGUI minusArrow;
    #endregion

    #region Script Initialization

    public UnityEngine.Events.UnityAction<int> Action_BridgeUpdateForced;
    public UnityEngine.Events.UnityAction<int> Action_BridgeUpdateTextForced;

    /// <summary>
    /// Any external update sets this flag. It is cleared by an update for this slot's own number,
    /// after each step, and at the end of UpdateBridgeValue.
    /// </summary>
    public bool holdUpDontInvokeAnything = false;

    public void Awake()
    {
        if (central == null)
        {
            GameObject levelEditorObject = GameObject.FindGameObjectWithTag("LevelEditor");

            if (levelEditorObject != null)
            {
                central = GameObject.FindGameObjectWithTag("LevelEditor").GetComponent<LEV_LevelEditorCentral>();
            }
            else
            {
                Debug.Log("CENTRAL NOT FOUND!");
            }
        }
    }

    public void SetBridge(LEV_InspectorBridge theBridge)
    {
        bridge = theBridge;
        UpdateText();
    }

    /// <summary>
    /// Apart from the debug log, this does the same as ExternalBridgeUpdate.
    /// </summary>
    public void ExternalBridgeTextUpdate(int which)
    {
        holdUpDontInvokeAnything = true;

        if (which == nr)
        {
            Debug.Log("EXTERNAL HELPED");
            value = bridge.GetFloatValue(nr);

            string stringValue = bridge.GetStringOverrideValue(nr);
            overrideString = stringValue;

            // Shows the override text if there is one, otherwise the plain value. roundValue is
            // not applied on this path, so a value of 2.5 shows as "2.5".
            string numberText = ((overrideString == "") ? value.ToString() : overrideString);
            UpdateText(false, numberText);

            holdUpDontInvokeAnything = false;
        }
    }

    public void ExternalBridgeUpdate(int which)
    {
        holdUpDontInvokeAnything = true;

        if (which == nr)
        {
            value = bridge.GetFloatValue(nr);

            string stringValue = bridge.GetStringOverrideValue(nr);
            overrideString = stringValue;

            if (overrideString == "UNDEFAFJEWJSDFJJFIJNFSDFIJFINJ")
            {
                Debug.LogWarning("STRING NOT FOUND");
            }

            string numberText = ((overrideString == "") ? value.ToString() : overrideString);
            UpdateText(false, numberText);

            holdUpDontInvokeAnything = false;
        }
    }

    /// <summary>
    /// The number's text and color change only when changeNumberText is true.
    /// </summary>
    public void SetLabelText(string text, Color textColor, bool changeNumberText = false, string numberText = "")
    {
        label.text = text;
        label.color = textColor;
        if (changeNumberText)
        {
            number.text = numberText;
            number.color = textColor;
        }
    }
    #endregion

    public float GetShiftMultiplier()
    {
        // Reads either Shift key through the legacy Input class. For example, a step of 1 becomes
        // 5 while Shift is held.
        return (Input.GetKey(KeyCode.LeftShift) || Input.GetKey(KeyCode.RightShift)) ? 5f : 1f;
    }

    public void ValuePlus()
    {
        // An object named "W Position" refuses any increase that would pass 5, whatever maxValue
        // is. For example, value 4 with a step of 1 and Shift held would reach 9, so the method
        // returns without changing anything.
        if (name == "W Position")
        {
            if (value + (valueStep * GetShiftMultiplier()) > 5)
            {
                Debug.Log("NO");
                return;
            }
        }

        float newValue = value + (valueStep * GetShiftMultiplier());

        // An overshoot carries over from minValue. For example, with min 0, max 10, value 9 and
        // step 5, the sum is 14, which becomes 0 + 4 = 4.
        if (loopValue)
        {
            if (newValue > maxValue)
            {
                float difference = maxValue - minValue;
                float remainder = newValue - maxValue;

                newValue = minValue + remainder;
            }
        }
        else
        {
            // Clamping: with max 10, value 9 and step 5, the result is 10.
            if (newValue > maxValue)
            {
                newValue = maxValue;
            }
            else if (newValue < minValue)
            {
                newValue = minValue;
            }
        }

        value = newValue;
        // The bridge is written directly, with no event raised.
        bridge.SetFloatValue(nr, value);
        UpdateText();
        holdUpDontInvokeAnything = false;
    }

    public void ValueMinus()
    {
        // Mirror of ValuePlus, wrapping from maxValue. For example, with min 0, max 10, value 1
        // and step 5, the result is -4, which becomes 10 - 4 = 6. The "W Position" limit applies
        // only to increases.
        float newValue = value - (valueStep * GetShiftMultiplier());

        if (loopValue)
        {
            if (newValue < minValue)
            {
                float difference = maxValue - minValue;
                float remainder = minValue - newValue;

                newValue = maxValue - remainder;
            }
        }
        else
        {
            if (newValue > maxValue)
            {
                newValue = maxValue;
            }
            else if (newValue < minValue)
            {
                newValue = minValue;
            }
        }

        value = newValue;
        bridge.SetFloatValue(nr, value);
        UpdateText();

        holdUpDontInvokeAnything = false;
    }

    /// <summary>
    /// The text comes from value first, rounded if roundValue is set. It is then replaced by
    /// newNumber when that is non-empty or updateNumber is true, so updateNumber true with an empty
    /// string blanks the number.
    /// </summary>
    public void UpdateText(bool updateNumber = false, string newNumber = "")
    {
        if (roundValue)
        {
            number.text = Mathf.RoundToInt(value).ToString();
        }
        else
        {
            number.text = value.ToString();
        }

        if (updateNumber || newNumber != "")
        {
            number.text = newNumber;
        }

        // Names not listed give an empty caption. Both arrows get the same caption except for "W
        // Position", whose unshifted text differs ("In" and "Out"). Captions are refreshed only
        // when UpdateText runs, so pressing Shift later changes nothing until the next redraw.
        if (plusArrow != null)
        {
            string addonValueName = "";
            if (name == "X Position")
            {
                addonValueName = ((Input.GetKey(KeyCode.LeftShift) || Input.GetKey(KeyCode.RightShift)) ? "R" : "L");
            }
            else if (name == "Y Position")
            {
                addonValueName = ((Input.GetKey(KeyCode.LeftShift) || Input.GetKey(KeyCode.RightShift)) ? "T" : "B");
            }
            else if (name == "Z Position")
            {
                addonValueName = ((Input.GetKey(KeyCode.LeftShift) || Input.GetKey(KeyCode.RightShift)) ? "F" : "Ba");
            }
            else if (name == "W Position")
            {
                addonValueName = ((Input.GetKey(KeyCode.LeftShift) || Input.GetKey(KeyCode.RightShift)) ? "Fast!" : "In");
            }
            else if (name == "X Rotation")
            {
                addonValueName = ((Input.GetKey(KeyCode.LeftShift) || Input.GetKey(KeyCode.RightShift)) ? "Roll Right" : "Roll Left");
            }
            else if (name == "Y Rotation")
            {
                addonValueName = ((Input.GetKey(KeyCode.LeftShift) || Input.GetKey(KeyCode.RightShift)) ? "Pitch Down" : "Pitch Up");
            }
            else if (name == "Z Rotation")
            {
                addonValueName = ((Input.GetKey(KeyCode.LeftShift) || Input.GetKey(KeyCode.RightShift)) ? "Yaw Right" : "Yaw Left");
            }
            else if (name == "X Scale")
            {
                addonValueName = ((Input.GetKey(KeyCode.LeftShift) || Input.GetKey(KeyCode.RightShift)) ? "Widen" : "Thin");
            }
            else if (name == "Y Scale")
            {
                addonValueName = ((Input.GetKey(KeyCode.LeftShift) || Input.GetKey(KeyCode.RightShift)) ? "Tall" : "Flat");
            }
            else if (name == "Z Scale")
            {
                addonValueName = ((Input.GetKey(KeyCode.LeftShift) || Input.GetKey(KeyCode.RightShift)) ? "Longer" : "Shorter");
            }
            plusArrow.text = addonValueName;
        }

        if (minusArrow != null)
        {
            string addonValueName = "";
            if (name == "X Position")
            {
                addonValueName = ((Input.GetKey(KeyCode.LeftShift) || Input.GetKey(KeyCode.RightShift)) ? "R" : "L");
            }
            else if (name == "Y Position")
            {
                addonValueName = ((Input.GetKey(KeyCode.LeftShift) || Input.GetKey(KeyCode.RightShift)) ? "T" : "B");
            }
            else if (name == "Z Position")
            {
                addonValueName = ((Input.GetKey(KeyCode.LeftShift) || Input.GetKey(KeyCode.RightShift)) ? "F" : "Ba");
            }
            else if (name == "W Position")
            {
                addonValueName = ((Input.GetKey(KeyCode.LeftShift) || Input.GetKey(KeyCode.RightShift)) ? "Fast!" : "Out");
            }
            else if (name == "X Rotation")
            {
                addonValueName = ((Input.GetKey(KeyCode.LeftShift) || Input.GetKey(KeyCode.RightShift)) ? "Roll Right" : "Roll Left");
            }
            else if (name == "Y Rotation")
            {
                addonValueName = ((Input.GetKey(KeyCode.LeftShift) || Input.GetKey(KeyCode.RightShift)) ? "Pitch Down" : "Pitch Up");
            }
            else if (name == "Z Rotation")
            {
                addonValueName = ((Input.GetKey(KeyCode.LeftShift) || Input.GetKey(KeyCode.RightShift)) ? "Yaw Right" : "Yaw Left");
            }
            else if (name == "X Scale")
            {
                addonValueName = ((Input.GetKey(KeyCode.LeftShift) || Input.GetKey(KeyCode.RightShift)) ? "Widen" : "Thin");
            }
            else if (name == "Y Scale")
            {
                addonValueName = ((Input.GetKey(KeyCode.LeftShift) || Input.GetKey(KeyCode.RightShift)) ? "Tall" : "Flat");
            }
            else if (name == "Z Scale")
            {
                addonValueName = ((Input.GetKey(KeyCode.LeftShift) || Input.GetKey(KeyCode.RightShift)) ? "Longer" : "Shorter");
            }
            minusArrow.text = addonValueName;
        }
    }

    /// <summary>
    /// Uses an exact float comparison. While held, one call skips the write and clears the flag, so
    /// the next call goes through.
    /// </summary>
    public void UpdateBridgeValue()
    {
        if (!holdUpDontInvokeAnything)
        {
            if (bridge.GetFloatValue(nr) != value)
            {
                bridge.SetFloatValue(nr, value);
                UpdateText();
            }
        }

        holdUpDontInvokeAnything = false;
    }
}
