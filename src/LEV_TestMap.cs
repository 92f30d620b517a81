using UnityEngine;
using Newtonsoft.Json;
using System.Text.RegularExpressions;

public class LEV_TestMap : MonoBehaviour {
    public LEV_LevelEditorCentral central;
    public LevelScriptableObject GlobalLevel;
    // Start is called before the first frame update
    /// <summary>
    /// Back from racing it, the level under test comes into the editor again; the editor opened
    /// from the main menu starts as it is.
    /// </summary>
    public void Start() {
        if (!PlayerManager.Instance.weLoadedLevelEditorFromMainMenu) {
            central.LoadLines(Regex.Split(GlobalLevel.JSON, GeneralLevelLoader.LINE_SPLIT_RE));
        }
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
        PlayerManager.Instance.weLoadedLevelEditorFromMainMenu = false;
        PlayerManager.Instance.LoadSelectedLevel();
    }
}
