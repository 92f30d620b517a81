/*
 * Holds up to eleven inspector slots (0 to 10) for a block. Each slot has a label, a type, a float
 * value, an override string, two kinds of settings and a change event. The slot data is reached by
 * index through paired get and set methods. Slot components such as SLOT_Toggle and SLOT_Value
 * read and write values through GetFloatValue and SetFloatValue. ShowFloatValue stores a value and
 * raises an EVENT_Int carrying the slot number so that open slots can refresh. Out-of-range
 * indexes fall back to a fixed slot: the data accessors use slot 0, while InvokeValueChanged and
 * GetValueChanged use slot 10.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.Events;

public class LEV_InspectorBridge : MonoBehaviour
{
    public string localizedName = "";
    public LEV_InspectorGUICreator inspectorGUICreator;
    public float dial_angle;

    /// <summary>
    /// None___X (0) marks an unused slot; DoSomething resets every slot's type to it.
    /// </summary>
    public enum InspectorValueType
    {
        None___X = 0,
        Toggle = 1,
        Value = 2,
        Label = 3
    }

    #region Value 0
    /// <summary>
    /// Every "Value n" block has the same layout. The localized text is the slot's label and the
    /// type selects its kind. The float is the number the slot components read and write. The
    /// string, when not empty, is shown in place of that number by SLOT_Value. The two settings
    /// fields are what GetSettings and GetDetailedSettings return.
    /// </summary>
    [Header("Value 0")]
    public string localizedText0;
    public InspectorValueType type0 = InspectorValueType.None___X;
    /// <summary>
    /// SLOT_Toggle treats only exactly 1f as on, so 0.999 reads as off.
    /// </summary>
    public float value0;
    /// <summary>
    /// An empty string means no override. SLOT_Value shows the float value in that case.
    /// </summary>
    public string stringValue0 = "";
    public List<float> settings0;
    public InspectorValueSettingsV16 detailedSettings0;
    #endregion

    #region Value 1
    [Header("Value 1")]
    public string localizedText1;
    public InspectorValueType type1 = InspectorValueType.None___X;
    public float value1;
    public string stringValue1 = "";
    public List<float> settings1;
    public InspectorValueSettingsV16 detailedSettings1;
    #endregion

    #region Value 2
    [Header("Value 2")]
    public string localizedText2;
    public InspectorValueType type2 = InspectorValueType.None___X;
    public float value2;
    public string stringValue2 = "";
    public List<float> settings2;
    public InspectorValueSettingsV16 detailedSettings2;
    #endregion

    #region Value 3
    [Header("Value 3")]
    public string localizedText3;
    public InspectorValueType type3 = InspectorValueType.None___X;
    public float value3;
    public string stringValue3 = "";
    public List<float> settings3;
    public InspectorValueSettingsV16 detailedSettings3;
    #endregion

    #region Value 4
    [Header("Value 4")]
    public string localizedText4;
    public InspectorValueType type4 = InspectorValueType.None___X;
    public float value4;
    public string stringValue4 = "";
    public List<float> settings4;
    public InspectorValueSettingsV16 detailedSettings4;
    #endregion

    #region Value 5
    [Header("Value 5")]
    public string localizedText5;
    public InspectorValueType type5 = InspectorValueType.None___X;
    public float value5;
    public string stringValue5 = "";
    public List<float> settings5;
    public InspectorValueSettingsV16 detailedSettings5;
    #endregion

    #region Value 6
    [Header("Value 6")]
    public string localizedText6;
    public InspectorValueType type6 = InspectorValueType.None___X;
    public float value6;
    public string stringValue6 = "";
    public List<float> settings6;
    public InspectorValueSettingsV16 detailedSettings6;
    #endregion

    #region Value 7
    [Header("Value 7")]
    public string localizedText7;
    public InspectorValueType type7 = InspectorValueType.None___X;
    public float value7;
    public string stringValue7 = "";
    public List<float> settings7;
    public InspectorValueSettingsV16 detailedSettings7;
    #endregion

    #region Value 8
    [Header("Value 8")]
    public string localizedText8;
    public InspectorValueType type8 = InspectorValueType.None___X;
    public float value8;
    public string stringValue8 = "";
    public List<float> settings8;
    public InspectorValueSettingsV16 detailedSettings8;
    #endregion

    #region Value 9
    [Header("Value 9")]
    public string localizedText9;
    public InspectorValueType type9 = InspectorValueType.None___X;
    public float value9;
    public string stringValue9 = "";
    public List<float> settings9;
    public InspectorValueSettingsV16 detailedSettings9;
    #endregion

    #region Value 10
    [Header("Value 10")]
    public string localizedText10;
    public InspectorValueType type10 = InspectorValueType.None___X;
    public float value10;
    public string stringValue10 = "";
    public List<float> settings10;
    public InspectorValueSettingsV16 detailedSettings10;
    #endregion

    /// <summary>
    /// One event per slot. InvokeValueChanged fires them by number, and GetValueChanged hands them
    /// to listeners.
    /// </summary>
    public UnityEvent valueChanged0;
    public UnityEvent valueChanged1;
    public UnityEvent valueChanged2;
    public UnityEvent valueChanged3;
    public UnityEvent valueChanged4;
    public UnityEvent valueChanged5;
    public UnityEvent valueChanged6;
    public UnityEvent valueChanged7;
    public UnityEvent valueChanged8;
    public UnityEvent valueChanged9;
    public UnityEvent valueChanged10;

    /// <summary>
    /// Shared event objects that carry a slot number. InvokeExternalBridgeUpdate stores the number
    /// in the chosen event and raises it; the second event is the override-text variant.
    /// </summary>
    public EVENT_Int externalBridgeUpdate;
    public EVENT_Int externalBridgeUpdateOverrideText;
    public UnityEvent textChanged;

    /// <summary>
    /// ContextMenu lets this method be run from the component's context menu in the Unity
    /// inspector.
    /// </summary>
    [ContextMenu("X____Set All To None")]
    public void DoSomething()
    {
        // The chained assignment sets all eleven types to None___X. Values, strings, settings and
        // events are left as they are.
        type0 = type1 = type2 = type3 = type4 = type5 = type6 = type7 = type8 = type9 = type10 = InspectorValueType.None___X;
    }

    /// <summary>
    /// GetComponentInChildren checks the parent object itself before its children. The result is
    /// null when there is no parent or no BlockProperties is found.
    /// </summary>
    public BlockProperties GetBlockProperties()
    {
        BlockProperties ourProperties;

        if (transform.parent != null)
        {
            ourProperties = transform.parent.GetComponentInChildren<BlockProperties>() as BlockProperties;

            return ourProperties;
        }

        return null;
    }

    #region Functions
    #region Invokers
    /// <summary>
    /// Indexes 0 to 10 fire their own slot's event.
    /// </summary>
    public void InvokeValueChanged(int which)
    {
        BlockProperties ourProperties;

        if (transform.parent != null)
        {
            ourProperties = transform.parent.GetComponent<BlockProperties>();
        }
        switch (which)
        {
            case 0:
                valueChanged0.Invoke();
                break;

            case 1:
                valueChanged1.Invoke();
                break;

            case 2:
                valueChanged2.Invoke();
                break;

            case 3:
                valueChanged3.Invoke();
                break;

            case 4:
                valueChanged4.Invoke();
                break;

            case 5:
                valueChanged5.Invoke();
                break;

            case 6:
                valueChanged6.Invoke();
                break;

            case 7:
                valueChanged7.Invoke();
                break;

            case 8:
                valueChanged8.Invoke();
                break;

            case 9:
                valueChanged9.Invoke();
                break;

            case 10:
                valueChanged10.Invoke();
                break;

            // Any other index, such as 11 or -1, fires slot 10's event rather than slot 0's.
            default:
                valueChanged10.Invoke();
                break;
        }
    }

    /// <summary>
    /// Tells the open panel's slots that slot which has a new value (or override text) to show.
    /// </summary>
    public void InvokeExternalBridgeUpdate(int which, bool overrideText = false)
    {
        // The slot number is stored on the event object before it is raised, so listeners read it
        // from value. For example, a SLOT_Toggle whose ExternalBridgeUpdate receives 3 refreshes
        // its toggle only if its nr is 3; every other toggle just sets its hold flag.
        EVENT_Int bridgeUpdate = overrideText ? externalBridgeUpdateOverrideText : externalBridgeUpdate;
        bridgeUpdate.value = which;
        bridgeUpdate.RaiseEvent();
    }

    /// <summary>
    /// A value set from the block: the open panel's slot shows it.
    /// </summary>
    public void ShowFloatValue(int which, float value)
    {
        // The value is stored before the event is raised. Listeners such as
        // SLOT_Value.ExternalBridgeUpdate read GetFloatValue during the event and so already see
        // the new number.
        SetFloatValue(which, value);
        InvokeExternalBridgeUpdate(which);
    }
    #endregion

    #region Getters
    /// <summary>
    /// The event of a slot, for the block's editors to listen to; like InvokeValueChanged, other
    /// indexes give slot 10's.
    /// </summary>
    public UnityEvent GetValueChanged(int which)
    {
        // Slot 10 has no case of its own here; it is reached through default.
        switch (which)
        {
            case 0: return valueChanged0;
            case 1: return valueChanged1;
            case 2: return valueChanged2;
            case 3: return valueChanged3;
            case 4: return valueChanged4;
            case 5: return valueChanged5;
            case 6: return valueChanged6;
            case 7: return valueChanged7;
            case 8: return valueChanged8;
            case 9: return valueChanged9;
            default: return valueChanged10;
        }
    }

    /// <summary>
    /// Unlike the event accessors, unknown indexes here return slot 0's text.
    /// </summary>
    public string GetLocalizedText(int which)
    {
        switch (which)
        {
            case 0:
                return localizedText0;

            case 1:
                return localizedText1;

            case 2:
                return localizedText2;

            case 3:
                return localizedText3;

            case 4:
                return localizedText4;

            case 5:
                return localizedText5;

            case 6:
                return localizedText6;

            case 7:
                return localizedText7;

            case 8:
                return localizedText8;

            case 9:
                return localizedText9;

            case 10:
                return localizedText10;

            default:
                return localizedText0;
        }
    }

    /// <summary>
    /// Same index mapping as GetLocalizedText: unknown indexes give slot 0's settings.
    /// </summary>
    public InspectorValueSettingsV16 GetDetailedSettings(int which)
    {
        switch (which)
        {
            case 0:
                return detailedSettings0;

            case 1:
                return detailedSettings1;

            case 2:
                return detailedSettings2;

            case 3:
                return detailedSettings3;

            case 4:
                return detailedSettings4;

            case 5:
                return detailedSettings5;

            case 6:
                return detailedSettings6;

            case 7:
                return detailedSettings7;

            case 8:
                return detailedSettings8;

            case 9:
                return detailedSettings9;

            case 10:
                return detailedSettings10;

            default:
                return detailedSettings0;
        }
    }

    /// <summary>
    /// Returns the list itself, so a caller's changes to it change this slot's settings.
    /// </summary>
    public List<float> GetSettings(int which)
    {
        switch (which)
        {
            case 0:
                return settings0;

            case 1:
                return settings1;

            case 2:
                return settings2;

            case 3:
                return settings3;

            case 4:
                return settings4;

            case 5:
                return settings5;

            case 6:
                return settings6;

            case 7:
                return settings7;

            case 8:
                return settings8;

            case 9:
                return settings9;

            case 10:
                return settings10;

            default:
                return settings0;
        }
    }

    /// <summary>
    /// Unknown indexes read type0. For example, index 12 reports slot 0's type.
    /// </summary>
    public InspectorValueType GetInspectorType(int which)
    {
        switch (which)
        {
            case 0:
                return type0;

            case 1:
                return type1;

            case 2:
                return type2;

            case 3:
                return type3;

            case 4:
                return type4;

            case 5:
                return type5;

            case 6:
                return type6;

            case 7:
                return type7;

            case 8:
                return type8;

            case 9:
                return type9;

            case 10:
                return type10;

            default:
                return type0;
        }
    }

    /// <summary>
    /// Unknown indexes read value0. For example, GetFloatValue(12) returns slot 0's value.
    /// </summary>
    public float GetFloatValue(int which)
    {
        switch (which)
        {
            case 0:
                return value0;

            case 1:
                return value1;

            case 2:
                return value2;

            case 3:
                return value3;

            case 4:
                return value4;

            case 5:
                return value5;

            case 6:
                return value6;

            case 7:
                return value7;

            case 8:
                return value8;

            case 9:
                return value9;

            case 10:
                return value10;

            default:
                return value0;
        }
    }

    /// <summary>
    /// Unknown indexes write value0, so a slot numbered 11 or higher would change slot 0. No event
    /// is raised here; ShowFloatValue stores the value and also notifies the slots.
    /// </summary>
    public void SetFloatValue(int which, float value)
    {
        switch (which)
        {
            case 0:
                value0 = value;
                break;

            case 1:
                value1 = value;
                break;

            case 2:
                value2 = value;
                break;

            case 3:
                value3 = value;
                break;

            case 4:
                value4 = value;
                break;

            case 5:
                value5 = value;
                break;

            case 6:
                value6 = value;
                break;

            case 7:
                value7 = value;
                break;

            case 8:
                value8 = value;
                break;

            case 9:
                value9 = value;
                break;

            case 10:
                value10 = value;
                break;

            default:
                value0 = value;
                break;
        }
    }

    /// <summary>
    /// An empty string means no override. Unknown indexes read stringValue0.
    /// </summary>
    public string GetStringOverrideValue(int which)
    {
        switch (which)
        {
            case 0:
                return stringValue0;

            case 1:
                return stringValue1;

            case 2:
                return stringValue2;

            case 3:
                return stringValue3;

            case 4:
                return stringValue4;

            case 5:
                return stringValue5;

            case 6:
                return stringValue6;

            case 7:
                return stringValue7;

            case 8:
                return stringValue8;

            case 9:
                return stringValue9;

            case 10:
                return stringValue10;

            default:
                return stringValue0;
        }
    }

    /// <summary>
    /// No event is raised here. A SLOT_Value shows the new text only when an update for its slot
    /// number arrives.
    /// </summary>
    public void SetStringOverrideValue(int which, string value)
    {
        switch (which)
        {
            case 0:
                stringValue0 = value;
                break;

            case 1:
                stringValue1 = value;
                break;

            case 2:
                stringValue2 = value;
                break;

            case 3:
                stringValue3 = value;
                break;

            case 4:
                stringValue4 = value;
                break;

            case 5:
                stringValue5 = value;
                break;

            case 6:
                stringValue6 = value;
                break;

            case 7:
                stringValue7 = value;
                break;

            case 8:
                stringValue8 = value;
                break;

            case 9:
                stringValue9 = value;
                break;

            case 10:
                stringValue10 = value;
                break;

            default:
                stringValue0 = value;
                break;
        }
    }
    #endregion
    #endregion
}
