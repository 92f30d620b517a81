using UnityEngine;

/// <summary>
/// Present while a level is loaded from outside the editor scene; it then owns the pause menu.
/// </summary>
public class LevelLoaderManager : MonoBehaviour
{
    public static LevelLoaderManager Instance;

    public LEV_PauseMenu PauseMenu;

    public void Awake()
    {
        Instance = this;
    }
}
