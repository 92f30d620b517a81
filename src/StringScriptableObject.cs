/*
 * An asset holding one string, created from the asset menu.
 */
using System;
using UnityEngine;

[CreateAssetMenuAttribute(fileName = "String Value", menuName = "ScriptableObjects/Value Types/String", order = 1)]
public class StringScriptableObject : ScriptableObject
{
    public string Value;
}
