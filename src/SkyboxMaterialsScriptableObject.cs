/*
 * An asset holding a list of materials, which can be created from the
 * ScriptableObjects/SkyboxMaterials entry of Unity's Create menu.
 */
using System.Collections.Generic;
using UnityEngine;

[CreateAssetMenu(fileName = "SkyboxMaterials", menuName = "ScriptableObjects/SkyboxMaterials", order = 1)]
public class SkyboxMaterialsScriptableObject : ScriptableObject
{
    public List<Material> list;
}
