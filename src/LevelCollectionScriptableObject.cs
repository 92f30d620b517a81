using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Levels keeps the order set in the Inspector, and entries may be left as None.
/// </summary>
[CreateAssetMenu(fileName = "LevelCollection", menuName = "ScriptableObjects/LevelCollection", order = 1)]
public class LevelCollectionScriptableObject : ScriptableObject
{
    public List<LevelScriptableObject> Levels;

    /// <summary>
    /// The collections this one groups, for the asset that holds every official collection.
    /// </summary>
    public List<LevelCollectionScriptableObject> allLevels;

    public List<LevelScriptableObject> levels => Levels;

    /// <summary>
    /// Facts about the levels of the adventure, and the map places that show them.
    /// </summary>
    public List<LevelInfo> collection = new List<LevelInfo>();

    public List<MapEntry> mapCollection = new List<MapEntry>();

    /// <summary>
    /// One place on the adventure map: the page id of the level it belongs to.
    /// </summary>
    [System.Serializable]
    public class MapEntry
    {
        public int id_LevelBelonging;
    }
}
