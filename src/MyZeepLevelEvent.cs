using System;
using UnityEngine.Events;

/// <summary>
/// Event raised with the level picked in a level select menu.
/// </summary>
[Serializable]
public class MyZeepLevelEvent : UnityEvent<LevelScriptableObject>
{
}
