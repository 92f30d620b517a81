using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The user's save data in the scene: per level id whether the level was bought. Instance is the
/// most recently awakened one.
/// </summary>
public class UserSaveContainerScript : MonoBehaviour
{
    public static UserSaveContainerScript Instance;

    public Dictionary<string, bool> unlockedLevels = new Dictionary<string, bool>();

    public void Awake()
    {
        Instance = this;
    }
}
