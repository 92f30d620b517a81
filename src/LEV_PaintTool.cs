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

    public LEV_LevelEditorCentral central;

    public PaintPreview paintPreview;

    public GameObject brush;

    public Preset activeColorPreset = new Preset();

    public Preset activeTexturePreset = new Preset();

    /// <summary>
    /// Puts the paint of that name from the block list's paint folder on the block; an empty or
    /// unknown name gives the block back its own material.
    /// </summary>
    public void PaintBlock(BlockProperties block, string paintName)
    {
        MaterialHolder paint = central.mySpawnManager.blockList.globalPaintFolder.materials.Find(holder => holder.material.name == paintName);
        block.overrideBlockMaterial = paint != null ? paint.material : null;
        block._renderer.sharedMaterial = paint != null ? paint.material : central.mySpawnManager.blockList.blocks[block.myID.assetID]._renderer.sharedMaterial;
    }
}
