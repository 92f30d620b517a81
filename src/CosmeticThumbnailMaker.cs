/*
 * Declares only fields and no methods: a texture, two cameras, model setup references, a cosmetic
 * item paired with a second camera, six kind flags and a desktop flag, all flags false by default.
 */
using System.Collections.Generic;
using UnityEngine;

public class CosmeticThumbnailMaker : MonoBehaviour
{
    #region Variables

    public Texture2D capturedImage;
    public Camera zkCamera;
    public Camera htCamera;
    public int i = 0;

    public GameObject theHat;
    public SetupModelCar zeepkistModel;
    public Transform hatHolder;
    public SetupParaglider paragliderModel;
    public SetupWheel wheelModel;
    public SetupModelCharacterv16 characterModel;

    public CosmeticItemBase optionalOverrideCapture;
    public Camera overrideCamera;

    public bool doZeepkists = false;
    public bool doHats = false;
    public bool doGlasses = false;
    public bool doWheels = false;
    public bool doParagliders = false;
    public bool doColors = false;

    public bool dumpImagesToDesktop = false;

    #endregion

    /// <summary>
    /// Starts as an empty list; this class has no methods, so any items in it come from other code.
    /// </summary>
    public List<CosmeticItemBase> cosmeticsToDo = new List<CosmeticItemBase>();
}
