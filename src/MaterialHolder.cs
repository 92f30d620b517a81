/*
 * One paint asset: thumbnail data for the browser, a numeric ID and main material, a list of
 * further materials that count as this holder's, options for the editor's paint splash color, and
 * the surface's physics values, physic material and particle type. allMaterials starts as an empty
 * list rather than null.
 */
using System.Collections.Generic;
using UnityEngine;

[CreateAssetMenu(fileName = "Material Holder", menuName = "ScriptableObjects/Material Holder", order = 1)]
public class MaterialHolder : ScriptableObject
{
    [Header("Thumbnail Stuff")]
    public string localizedName;
    public Sprite thumbnail;
    public ThumbnailIcon thumbnail_icon;

    [Header("Other")]
    public int materialID;
    public Material material;
    /// <summary>
    /// Every material that counts as this holder's, for looking the holder up from a material.
    /// </summary>
    public List<Material> allMaterials = new List<Material>();
    public bool useActualMaterialInEditorSplash;
    public bool useMaterialColorInstead;
    public bool useRandomlySampledColor;
    public bool useSamplePlusMaterialColor;
    public Color levelEditor_paintSplash;
    public MaterialPhysics physics;
    public PhysicMaterial physicMaterial;
    public SurfaceParticleType particle;
    public bool thumbnail_scale4x;
}
