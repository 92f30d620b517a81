/*
 * An asset holding one float, created from the asset menu.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "Float Value", menuName = "ScriptableObjects/Value Types/Float", order = 1)]
public class FloatScriptableObject : ScriptableObject
{
    public float Value;
}
