/*
 * An asset holding one bool, created from the asset menu.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "Bool Value", menuName = "ScriptableObjects/Value Types/Bool", order = 1)]
public class BoolScriptableObject : ScriptableObject
{
    public bool Value;
}
