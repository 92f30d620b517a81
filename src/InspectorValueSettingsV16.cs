/*
 * Inspector options for one value: an invert flag, the v16 range, step, looping, rounding, warning
 * range and arrows switched by useV16valueSettings, and gift flags.
 */
using System;
using UnityEngine;

[Serializable]
public class InspectorValueSettingsV16
{
    public bool invertDisplayBool = false;

    [Header("v16+ Value Settings")]
    public bool useV16valueSettings = false;
    public Vector2 minMaxRange;
    public float step;
    public bool loopValues;
    public bool roundValues; // is int
    public bool showValueWarningColor;
    public Vector2 valueWarningSafeRange;
    public bool useValueArrows;

    [Header("Gift")]
    public bool isGiftType;
    public bool isGiftIndex;
}
