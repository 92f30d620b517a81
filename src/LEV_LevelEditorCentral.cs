using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using TMPro;
using UnityEngine;

/// <summary>
/// The level editor's hub: the editor's tools, panels, placed blocks and shared state are reached
/// through it.
/// </summary>
public class LEV_LevelEditorCentral : MonoBehaviour
{
    public enum Tool
    {
        none,
        edit,
        paint,
        nature
    }

    public enum TestMapState
    {
        none,
        testingInContinuous
    }

    /// <summary>
    /// The level being edited; its UID (the level's, which the level code keeps) stands in for
    /// blocks that have none.
    /// </summary>
    [Serializable]
    public class ActiveLevel
    {
        public string levelUID => DataContainer.level.UID;
    }

    public static string KEY_seperator = "_";
    public static List<string> whiteListedVariablesForL2 = new List<string>();
    public static Tool current_activeTool;
    public static BlockProperties current_blockGrabbing;
    public static GeneralProp current_propGrabbing;
    public static BlockProperties previousblockGrabbing;
    public static TestMapState current_TestMapState;
    public static LEV_UndoSystem current_undoSystem;
    public static string current_litterBug;
    public static int litterBugIterator;
    public static TextMeshProUGUI tooltips;
    public static Vector3 defaultFirstCenter;
    public static GameObject defaultTilespawn;

    [Header("Components")]
    public LEV_EditorUI UI;
    public LEV_CursorBoy Cursor;
    public LEV_ClickScript click;
    public LEV_Input input;
    public LEV_Selection selection;
    public LEV_TREEGUNNN natureGun;
    public LEV_PaletteSpawner palleteSpawner;
    public LEV_SpawnManager mySpawnManager;
    public LEV_DynamicTicker dynamic;
    public LEV_HeldObject heldObject;
    public Material editorStatus;
    public LEV_UndoSystem undoSystem;
    public LEV_BlockGrab blockGrab;
    public LEV_Pivot mypivot;
    public LEV_Pivot repivotize;
    public Transform gizmoHolder;
    public LEV_SelectionMenu selectionMenu;
    public LEV_Selection selectionSet;
    public LEV_PaintTool paintStuff;
    public LEV_PaintTool presetter;
    public LEV_ToolSwitch toolSwitch;
    public LEV_SettingsMenu settingsStuff;
    public LEV_PauseMenu central_pause;
    public SettingsUI settingsUI;
    public LEV_SaveLoad mySave;
    public LEV_SaveLoad myLoad;
    public GeneralLevelLoader levelLoader;
    public SkyboxManager skybox;
    public LEV_GizmoHandler movementGizmo;
    public LEV_RotateFlip rotateFlip;
    public LEV_GridHandler levelGridHandler;
    public LEV_DynamicPlacer dynamicPlacer;
    public LEV_DynamicPlacer dynamicMergeTerrain;
    public LEV_DynamicPlacer TheQuestionOfMotion;
    public GameMaster GameMaster;
    public GameObject TER;
    public LEV_TogglePanel TER_UI;
    public LEV_TogglePanel TER_DynamicObjects_Panel_Manic;
    public LEV_TogglePanel container;
    public LEV_AuthorTimes authorStuff;
    public LEV_UIManager UI_Manager;
    public LEV_ReferenceContainer referenceContainer;
    public LEV_ObjectLoader objectLoader;
    public LEV_DragDropper dragDropper;
    public LEV_LevelRoot currentLevelScriptableObject;
    public LevelBlock.NumberHolder numberHolder = new LevelBlock.NumberHolder();
    public LEV_EditLocalization editLocalization;
    public LEV_StatusWindow statusWindow;
    public StartGate startGate;
    public LODManager lodManager;
    public LEV_CustomButton swapToGameviewWindowButton;
    public Camera cam;
    public Transform playController;
    public GameObject codeEditor;
    public Transform connectorContainer;
    public Transform specialDirectory;
    public LEV_BlockDisplayCols blockDisplayCols;
    public GameObject fadeOut;

    [Header("Menus")]
    public GameObject menu_settings;
    public GameObject menu_save;
    public GameObject menu_load;
    public GameObject menu_paintTool;
    public GameObject menu_editTool;
    public GameObject menu_natureTool;
    public GameObject[] menu_slopesTextures = new GameObject[0];

    [Header("Level")]
    public GameObject def_currentLevelObject;
    public ActiveLevel activeLevel = new ActiveLevel();
    public List<BlockProperties> blocks = new List<BlockProperties>();
    public List<GD_B_levels> Direct_levelblocks = new List<GD_B_levels>();
    public List<GD_B_levels> new_propBlocks = new List<GD_B_levels>();
    public List<Change_Collection> undoStates = new List<Change_Collection>();
    public List<int> allBlockIDs = new List<int>();
    public List<GameObject> toAddToBeRemovedOnPlayTest = new List<GameObject>();
    public bool isAdventureLevel;

    [Header("Dynamic Blocks")]
    public List<PlaceDynamicObject> selectedPrefabs = new List<PlaceDynamicObject>();
    public List<string> prefabIDs = new List<string>();
    public List<string> usedDynamicPropNames = new List<string>();
    public Dictionary<string, string[]> allDynamicDeleter = new Dictionary<string, string[]>();
    public GameObject lookingAt;
    public GameObject theOriginalDuplicatedCube;
    public int placementMode;

    [Header("Hotkeys")]
    public List<int> allEditHotkeyIDs = new List<int>();
    public List<int> allEditHotkeySections = new List<int>();
    public LEV_Key escKeyUI = new LEV_Key(KeyCode.Escape);

    [Header("State")]
    public bool isEditor = true;
    public bool usingKeyboard = true;
    public bool isUsingMouse = true;
    public bool invertAltGraveControls;
    public bool pressingLeftMouse;
    public bool playModeOn;
    public bool skyboxCreatorEnabled;
    public bool isDeleting;
    public bool isPipting;
    public bool pipettingMouseDown;
    public bool trashMouseDown;
    public bool debugMode;
    public int currentCam;
    public string canadianNumericSeparator = CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;

    public bool isController;

    public LEV_TREEGUNNN myGun => natureGun;

    public List<BlockProperties> blockDatabase => blocks;

    public bool isPaintingMode => current_activeTool == Tool.paint;

    public void Awake()
    {
        current_undoSystem = undoSystem;
        // The editor opens in the edit tool, building with the block list's first block.
        current_activeTool = Tool.edit;
        defaultTilespawn = mySpawnManager.blockList.blocks[0].gameObject;
        current_blockGrabbing = defaultTilespawn.GetComponent<BlockProperties>();
        SceneManager_StaticHolder.Instance.sceneState = SceneManager_StaticHolder.SceneState.LevelEditor;
        // A level opened in the editor gets a new UID; a loaded one brings its own (LoadLines).
        DataContainer.level.UID = FileManager.CreateLevelUID();
    }

    public void OnDestroy()
    {
        SceneManager_StaticHolder.Instance.sceneState = SceneManager_StaticHolder.SceneState.None;
    }

    /// <summary>
    /// Records an undo step for the blocks currently selected.
    /// </summary>
    public void SaveUndoState(string source)
    {
        List<string> uids = new List<string>();
        foreach (BlockProperties block in selection.list)
        {
            uids.Add(block.UID);
        }
        undoStates.Add(new Change_Collection
        {
            changeType = Change_Collection.ChangeType.block,
            source = source,
            beforeSelectionUIDs = uids,
            afterSelectionUIDs = uids,
            changeList = new List<Change_Single>()
        });
    }

    public void Update()
    {
        escKeyUI.Read();
        pressingLeftMouse = Input.GetKey(KeyCode.Mouse0);
        // R turns the selection by the gizmo's rotation step; Ctrl+R cycles that step.
        if (current_activeTool == Tool.edit && !input.inputLocked && !input.lockedByInputmode && Input.GetKeyDown(KeyCode.R) && !Input.GetKey(KeyCode.LeftControl))
        {
            RotateSelection();
        }
    }

    /// <summary>
    /// Turns the selected blocks around the up axis by the gizmo's rotation step.
    /// </summary>
    public void RotateSelection()
    {
        rotateFlip.RotateBlocks(Vector3.up, 1f / movementGizmo.gridR);
    }

    public void LockInput()
    {
        input.inputLocked = true;
    }

    public void UnlockInput()
    {
        input.inputLocked = false;
    }

    public void SetClickedObject(GameObject clicked)
    {
        movementGizmo.clickedObject = clicked;
    }

    public void CallChangeCam(int camIndex)
    {
        currentCam = camIndex;
    }

    public void CallDuplicate()
    {
        movementGizmo.DuplicateSelectedObjects(breakLock: true);
    }

    /// <summary>
    /// Makes the named dynamic block the main one; without a name, the last selected one.
    /// </summary>
    public void CallGetIsDynamic(string inptName = "")
    {
        if (string.IsNullOrEmpty(inptName))
        {
            dynamicPlacer.mainDynamicScript = selectedPrefabs.Count > 0 ? selectedPrefabs[selectedPrefabs.Count - 1] : null;
            return;
        }
        foreach (PlaceDynamicObject prop in GameMaster.GetAllProps())
        {
            if (prop != null && prop.inptName == inptName)
            {
                dynamicPlacer.mainDynamicScript = prop;
                return;
            }
        }
    }

    /// <summary>
    /// The placed dynamic block nearest to the position, measured in all three axes; null if none.
    /// </summary>
    public PlaceDynamicObject SearchForProp_fromPosition_horizontalDistanceAlsoTakesHeightIntoAccount(Vector3 position)
    {
        PlaceDynamicObject nearest = null;
        float nearestDistance = float.MaxValue;
        foreach (PlaceDynamicObject prop in GameMaster.GetAllProps())
        {
            if (prop == null)
            {
                continue;
            }
            float distance = Vector3.Distance(prop.transform.position, position);
            if (distance < nearestDistance)
            {
                nearest = prop;
                nearestDistance = distance;
            }
        }
        return nearest;
    }

    /// <summary>
    /// Creates the dynamic block with the given prefab name under a name no other block uses; the
    /// gizmo handler calls it by name to duplicate blocks.
    /// </summary>
    private void CreateDynamicObjectIfAble(string[] usedNames, string prefabName, Vector3 position)
    {
        int prefabID = prefabIDs.IndexOf(prefabName);
        if (prefabID < 0)
        {
            return;
        }
        int number = 0;
        while (usedNames.Contains(prefabName + number) || usedDynamicPropNames.Contains(prefabName + number))
        {
            number++;
        }
        GameObject created = ObjectPooler.GetObjectFromPool(prefabID, position, Quaternion.identity);
        PlaceDynamicObject dynamicObject = created.GetComponent<PlaceDynamicObject>();
        if (dynamicObject != null)
        {
            dynamicObject.prefabID = prefabID;
            dynamicObject.inptName = prefabName + number;
            GameMaster.GetAllProps().Add(dynamicObject);
        }
        usedDynamicPropNames.Add(prefabName + number);
        dynamicPlacer.onNewBlockCreated.Invoke(prefabID);
    }

    /// <summary>
    /// Removes the placed blocks and the selection; with clearUndo the undo history goes too.
    /// </summary>
    public void CleanUpLevel(bool clearUndo)
    {
        selection.DeselectAllBlocks(false, null);
        foreach (BlockProperties block in blocks)
        {
            if (block != null)
            {
                Destroy(block.gameObject);
            }
        }
        blocks.Clear();
        if (clearUndo)
        {
            undoSystem.ClearHistory();
            undoStates.Clear();
        }
    }

    public void ToggleFadeOut(bool on)
    {
        fadeOut.SetActive(on);
    }

    /// <summary>
    /// Loads a level file into the editor, replacing the blocks there; the level takes the file's
    /// name. The older save panels' levels are JSON objects, which LoadLevel reads.
    /// </summary>
    public void LoadFromExternal(FileInfo file)
    {
        string text = File.ReadAllText(file.FullName);
        if (text.TrimStart().StartsWith("{"))
        {
            CleanUpLevel(true);
            blocks.AddRange(ScriptableObject.CreateInstance<LoadLevel>().LoadingLevel(file.DirectoryName, file.Name, true, mySpawnManager.blockList, true, false, null, skybox.gameObject));
        }
        else
        {
            LoadLines(Regex.Split(text, GeneralLevelLoader.LINE_SPLIT_RE));
        }
        DataContainer.level.fileName = DataContainer.level.title = Path.GetFileNameWithoutExtension(file.Name);
    }

    /// <summary>
    /// Rebuilds the level from its own level code; the camera stays where it is unless
    /// reloadCameraPosition is set.
    /// </summary>
    public void ReloadLevel(bool reloadCameraPosition)
    {
        Vector3 camPosition = cam.transform.position;
        Quaternion camRotation = cam.transform.rotation;
        string levelCode = LEV_SaveLoad.ConvertToLevelCode(blocks, skybox, null);
        LoadLines(Regex.Split(levelCode, GeneralLevelLoader.LINE_SPLIT_RE));
        if (!reloadCameraPosition)
        {
            cam.transform.SetPositionAndRotation(camPosition, camRotation);
        }
    }

    /// <summary>
    /// Reloads the level, camera included, after waiting the given number of frames.
    /// </summary>
    public void ReLoadLevel(int waitFrames)
    {
        StartCoroutine(ReloadAfterFrames(waitFrames));
    }

    private IEnumerator ReloadAfterFrames(int waitFrames)
    {
        for (int i = 0; i < waitFrames; i++)
        {
            yield return null;
        }
        ReloadLevel(reloadCameraPosition: true);
    }

    public int GetCurrentChildCount()
    {
        return currentLevelScriptableObject.transform.childCount;
    }

    /// <summary>
    /// Puts a level code's blocks (LEV_SaveLoad.ReadLevelCode) back into the editor in place of the
    /// blocks there, each as the block of its block ID (the error block when the list has none)
    /// with its place, properties and paint; then the level's skybox, editor camera and metadata.
    /// The old blocks are gone, and their undo history with them.
    /// </summary>
    public void LoadLines(string[] lines)
    {
        CleanUpLevel(true);
        v15LevelJSON level = LEV_SaveLoad.ReadLevelCode(lines);
        List<BlockProperties> list = mySpawnManager.blockList.blocks;
        foreach (string line in level.allBlocks)
        {
            BlockPropertyJSON properties = LEV_SaveLoad.ReadLevelLine(line);
            int assetID = list.FindIndex(prefab => prefab.blockID == properties.blockID);
            if (assetID < 0)
            {
                assetID = list.IndexOf(mySpawnManager.blockList.errorBlock);
            }
            BlockProperties block = mySpawnManager.SpawnBlock(properties.position, Quaternion.Euler(properties.eulerAngles), properties.localScale, assetID, assetID, false);
            block.LoadProperties_v15(properties, true);
        }
        skybox.SetToLevelSkybox(level.skybox, level.skyboxCustom);
        if (level.editorCam_Position != Vector3.zero)
        {
            cam.transform.SetPositionAndRotation(level.editorCam_Position, Quaternion.Euler(level.editorCam_EulerAngles));
        }
        DataContainer.level.name = level.levelName ?? "";
        DataContainer.level.settings.author = level.authorName ?? "";
        // The save menu's author line shows the loaded author.
        LEV_CollaboratorsPanel collaborators = menu_save.GetComponentsInChildren<LEV_CollaboratorsPanel>(true)[0];
        collaborators.LoadAuthorData(DataContainer.level.settings.author, "", "");
        collaborators.alreadyLoaded = true;
        DataContainer.level.UID = level.level_UID ?? "";
    }

    public static int RoundToInt(float value)
    {
        return Mathf.RoundToInt(value);
    }

    /// <summary>
    /// Keeps the first of each block in the list and drops repeats, in place.
    /// </summary>
    public static void RemoveDuplicatesFrom(List<BlockProperties> list)
    {
        List<BlockProperties> distinct = list.Distinct().ToList();
        list.Clear();
        list.AddRange(distinct);
    }

    /// <summary>
    /// The colour number in a colour name, e.g. "Color 3" gives 3; a name without one gives 0.
    /// </summary>
    public static int ParseColorString(string colorName)
    {
        string digits = new string(colorName.Where(char.IsDigit).ToArray());
        return digits.Length > 0 ? int.Parse(digits) : 0;
    }

    /// <summary>
    /// Stores a block value under its key; a value equal to the default is not stored.
    /// </summary>
    public void SavePropertyToBlock<T>(Dictionary<string, T> values, string key, T value, T defaultValue)
    {
        if (EqualityComparer<T>.Default.Equals(value, defaultValue))
        {
            values.Remove(key);
        }
        else
        {
            values[key] = value;
        }
    }

    /// <summary>
    /// Places the level block for an editor block at the editor block's spot.
    /// </summary>
    public BlockProperties SpawnLevelBlock(BlockProperties editorBlock, int imageID)
    {
        Transform spot = editorBlock.transform;
        return mySpawnManager.SpawnBlock(spot.position, spot.rotation, spot.localScale, editorBlock.myID.assetID, imageID, false);
    }
}
