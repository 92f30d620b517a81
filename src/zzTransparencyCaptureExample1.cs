/*
 * Declares only fields: a camera and its holder, a block list, two reference renderers, three
 * lists of blocks and materials, a material cube, several flags with an override name, and a
 * shader.
 */
using System.Collections.Generic;
using UnityEngine;

public class zzTransparencyCaptureExample1 : MonoBehaviour
{
    #region Variables

    public Texture2D capturedImage;
    public Transform cameraHolder;
    public Camera daCamera;
    public BlockList globalBlockList;
    public BlockProperties newBlock;
    public MeshRenderer ref1;
    public MeshRenderer ref2;

    public int i = 0;

    public List<BlockProperties> customBlocksToShoot = new List<BlockProperties>();
    public List<BlockProperties> shootTheseBlocks = new List<BlockProperties>();
    public List<Material> shootTheseMaterials = new List<Material>();

    public bool doMaterials = false;
    public MeshRenderer materialCube;
    public bool overrideEverythingAndJustTakeAPicture;
    /// <summary>
    /// The override name starts as an empty string rather than null.
    /// </summary>
    public string overrideName = "";
    public bool rotate90 = false;
    public bool dontTransparent = false;

    public Shader shaderForCheckpointGlowController;
    #endregion
}
