using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Levels keeps the order set in the Inspector, and entries may be left as None.
/// </summary>
[CreateAssetMenu(fileName = "LevelCollection", menuName = "ScriptableObjects/LevelCollection", order = 1)]
public class LevelCollectionScriptableObject : ScriptableObject
{
    public List<LevelScriptableObject> Levels;
}
