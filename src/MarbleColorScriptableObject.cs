/*
 * An asset pairing two materials for one marble color, created from the asset menu.
 */
using UnityEngine;

[CreateAssetMenuAttribute(fileName = "MarbleColor", menuName = "ScriptableObjects/MarbleColorScriptableObject", order = 100)]
public class MarbleColorScriptableObject : ScriptableObject
{
    public Material material1;
    public Material material2;
}
