using System;

/// <summary>
/// Per-block override values for a block edit; -1 in customValue_0 means unset.
/// </summary>
[Serializable]
public class OverrideProperties
{
    public float[] customValue_0;
    public bool customScript_0;
}
