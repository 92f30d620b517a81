using UnityEngine;
using Newtonsoft.Json;

public class LEV_TestMap : MonoBehaviour {
    public LEV_LevelEditorCentral central;
    public LevelScriptableObject GlobalLevel;
    // Start is called before the first frame update
    public void Start() {
    }
    


    /// <summary>
    /// Stores the current blocks and skybox as a level code in the shared level asset.
    /// </summary>
    public void SaveTestMap() {
        string levelCode = LEV_SaveLoad.ConvertToLevelCode(central.blocks, central.skybox, null);

        GlobalLevel.JSON = levelCode;
    }
    /// <summary>
    /// Races the level being edited: its level code goes to the shared level asset as a level
    /// under test, and the race scene loads in test mode.
    /// </summary>
    public void TestMap() {
        SaveTestMap();
        GlobalLevel.IsTestLevel = true;
        PlayerManager.testMode = true;
        PlayerManager.Instance.LoadSelectedLevel();
    }
}
