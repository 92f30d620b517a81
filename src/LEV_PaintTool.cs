using System;
using UnityEngine;

/// <summary>
/// The paint tool: its preview, the chosen brush, and the colour and texture presets in use.
/// </summary>
public class LEV_PaintTool : MonoBehaviour
{
    [Serializable]
    public class Preset
    {
        public string val = "";
    }

    public PaintPreview paintPreview;

    public GameObject brush;

    public Preset activeColorPreset = new Preset();

    public Preset activeTexturePreset = new Preset();
}
