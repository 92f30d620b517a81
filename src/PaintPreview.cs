using UnityEngine;

/// <summary>
/// The paint tool's preview: the paint mode, the chosen colour or texture, the layer being
/// painted, and the preview object shown over blocks.
/// </summary>
public class PaintPreview : MonoBehaviour
{
    public enum PaintModes
    {
        none,
        layer_logic
    }

    public static PaintModes paintMode;

    public static bool repickFinalText;

    public static TileSpawnData repickPipetteCopy;

    public LEV_LevelEditorCentral central;

    public GameObject view;

    public string pressedColorOrTexture = "";

    public int layerIterator;

    /// <summary>
    /// Chooses the paint of that name; the selected blocks take it at once.
    /// </summary>
    public void PressColorOrTexture(string colorOrTexture)
    {
        pressedColorOrTexture = colorOrTexture;
        if (colorOrTexture == "")
        {
            return;
        }
        foreach (BlockProperties block in central.selection.list)
        {
            central.paintStuff.PaintBlock(block, colorOrTexture);
        }
    }

    /// <summary>
    /// Steps back one layer; with stopAtZero it doesn't go below 0.
    /// </summary>
    public void SubtractLayerIterator(bool stopAtZero)
    {
        layerIterator--;
        if (stopAtZero && layerIterator < 0)
        {
            layerIterator = 0;
        }
    }

    /// <summary>
    /// In layer mode a finished click moves on to the next layer.
    /// </summary>
    public void LayerWaitLogic()
    {
        if (paintMode == PaintModes.layer_logic)
        {
            layerIterator++;
        }
    }

    /// <summary>
    /// Ends the current paint press: a confirmed press asks for the final text to be picked
    /// again, and the chosen paint is dropped unless keepPaint is set.
    /// </summary>
    public void PressPaintButton(bool confirm, bool keepPaint)
    {
        if (confirm)
        {
            repickFinalText = true;
        }
        if (!keepPaint)
        {
            pressedColorOrTexture = "";
        }
    }

    public void DisableView()
    {
        if (view != null)
        {
            view.SetActive(false);
        }
    }

    public void ResetView()
    {
        if (view != null)
        {
            view.SetActive(paintMode != PaintModes.none);
        }
    }
}
