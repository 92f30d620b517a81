/*
 * Runs the editor's file explorer for saving and loading levels, writes level files, autosaves and
 * backups, and turns blocks into level-code lines and back. Start picks the home, autosaves and
 * backups folders and paints the explorer. PaintExplorer rebuilds one LEV_FileContent per folder
 * and level file in dir, and SelectThisFile and SetToThisDir write paths into the fileName field,
 * which Update checks each frame for an overwrite warning. SaveFile dispatches on the save
 * button's sprite to ExternalSaveFile or ExternalLoad, both of which refresh savedLevelCode. Paths
 * pass through KeepDirectoryProper and KeepDirectoryProperForMainPath so that folder comparisons
 * see one separator style and a trailing separator.
 */
using Newtonsoft.Json;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using static Steam_TheAchiever;
using TMPro;
using UnityEngine;
using UnityEngine.Experimental.Rendering;
using UnityEngine.Networking;
using UnityEngine.UI;
using Debug = UnityEngine.Debug;
using FileInfo = System.IO.FileInfo;
using LogType = UnityEngine.LogType;
using Random = System.Random;
using Rect = UnityEngine.Rect;
using Texture2D = UnityEngine.Texture2D;
using Prefs = Steam_TheAchiever.LEV_CrossSceneInformation;

public partial class LEV_SaveLoad : MonoBehaviour
{
    //reference
    public LEV_LevelEditorCentral central;
    public BlockList globalBlockList;
    public RectTransform actualSavePanel;
    public SkyboxManager skybox;

    /// <summary>
    /// Matches a comma only outside double quotes. The look-behind wants balanced quote pairs
    /// before the comma and the look-ahead an even number of quotes after it. So a,"x,y",b splits
    /// into a, "x,y" and b, and LevelLine's quoted keyed-values field stays whole.
    /// </summary>
    public static readonly string SPLIT_RE =
        @"(?<=^[^""\r\n]*(?:""[^""\r\n]*""[^""\r\n]*)*),(?=(?:[^""]*""[^""]*"")*[^""]*$)";

    /// <summary>
    /// CRLF is tried first, so a Windows line break counts as one break and leaves no empty line
    /// between.
    /// </summary>
    public static readonly string LINE_SPLIT_RE = @"\r\n|\r|\n";
    public static readonly char[] TRIM_CHARS = {'\"'};

    public TextMeshProUGUI URLText;
    public TextMeshProUGUI alreadyExistsText;
    public TextMeshProUGUI medalWarning;
    public RectTransform theSaveLoadPanel; //the main save/load panel
    public RectTransform explorerPanel;
    public LEV_FileContent filePrefab; //prefab for files that will be instantiated
    public LayerMask cameraNormal;
    public LayerMask cameraTakeScreenshot;
    public RectTransform testRect;
    public Vector2 previousResolution;

    /// <summary>
    /// Rebuilt by every PaintExplorer. An entry's position here equals the index PopulateGUI passes
    /// to Configure; LoadImageAsync finds entries by that index, and Update's everythingLoaded scan
    /// waits for every entry's sprite.
    /// </summary>
    public List<LEV_FileContent> allFiles; //files that have been instantiated in the main explorer

    public List<BlockProperties> allObjects; //currently all blocks, can be characters etc in the future if needed

    public RectTransform areYouSurePanel;

    /// <summary>
    /// True while the save confirmation panel is shown; AreYouSure sets it, and
    /// DisableSaveLoadPanel and SetToSaveMode clear it.
    /// </summary>
    public bool doubting;

    /// <summary>
    /// Set as a pair with isLoading by SetToSaveMode and SetToLoadMode. It also picks
    /// ExternalSaveFile's branch: when it is false and no test map is asked for, the level goes to
    /// the autosaves folder under a generated name.
    /// </summary>
    public bool isSaving; //are we saving right now?
    public bool isLoading; //are we loading right now?
    public Sprite loadImage, saveImage; //graphic for saving/loading buttons in main explorer
    public Sprite file, folder, superWhite; //graphic for file prefab
    public Image saveButtonImage;
    public Sprite sortAbc, sortTime;
    public Image sortImage;
    /// <summary>
    /// Both branches of Start replace this default, so it holds only until Start has run.
    /// </summary>
    public string homeDir =
        "\\AppData\\LocalLow\\Example Studio\\Zeepkist\\User\\Levels"; // string for where levels are stored
    public string autosavesDir; 
    public string backupsDir;
    /// <summary>
    /// Set each frame by Update: true when the typed name, with .json added, starts with the
    /// normalised persistent data path.
    /// </summary>
    public bool isNotInHomeDir; //are we in a non standard directory?
    /// <summary>
    /// Assigned only by SetToThisDir and UpOneLevel. PaintExplorer, UpdateButtonAspects,
    /// NewFolderCreate and OpenWindowsFolder all read it, so Start must have run before any of
    /// them.
    /// </summary>
    public DirectoryInfo dir; //actual current directory


    public TMP_InputField fileName; //name of file
    public LEV_CustomButton upOneLevelButton,
        goHomeButton,
        goAutosavesButton,
        goBackupsButton,
        saveButton,
        areYouSureSaveButton,
        areYouSureNoThanks,
        exitSaveMenuButton,
        sortButton;

    /// <summary>
    /// Update sets it true once allFiles exists and every entry has a sprite; once true, nothing in
    /// this class sets it back to false.
    /// </summary>
    public bool everythingLoaded;




    //save/load variables

    public bool isGood;
    public string[] lines;
    public StreamReader loadSquire;
    /// <summary>
    /// Set by each branch of ExternalSaveFile. A non-null value is what GetFolderWeJustSavedInto
    /// reports and what makes ExternalSaveFile repaint the explorer.
    /// </summary>
    public DirectoryInfo placeWeJustSavedOurLevel;
    /// <summary>
    /// The file of the last save; GetOldStyleLevelContent creates it empty if it has gone missing.
    /// </summary>
    public FileInfo levelWeJustSaved;
    public FileInfo fileWeNeedToLoad;

    public string newLine;

    [Header("New Folder Menu")] 
    public GameObject newFolderDialogPanel;
    public TMP_InputField newFolderName;
    public LEV_CustomButton newFolderButton, newFolderCreateButton, newFolderExitButton;
    public LEV_CustomButton openWindowsFolder;

    public void LockInput()
    {
        central.LockInput();
    }

    public void UnlockInput()
    {
        central.UnlockInput();
    }

    public void OnDisable()
    {
        DisableSaveLoadPanel();
    }

    /// <summary>
    /// OnDisable runs this too, so disabling the component leaves the confirmation and explorer
    /// panels hidden and the button on the save sprite.
    /// </summary>
    public void DisableSaveLoadPanel()
    {
        saveButtonImage.sprite = saveImage;
        doubting = false;
        areYouSurePanel.gameObject.SetActive(false);
        theSaveLoadPanel.gameObject.SetActive((false));
    }

    public void ResetButtons()
    {
        saveButton.TurnOn(false);
        areYouSureNoThanks.TurnOn(false);
        areYouSureSaveButton.TurnOn(false);
        exitSaveMenuButton.TurnOn(false);
        goHomeButton.TurnOn(false);
        upOneLevelButton.TurnOn(false);
        goAutosavesButton.TurnOn(false);
        goBackupsButton.TurnOn(false);
        sortButton.TurnOn(false);
    }

    /// <summary>
    /// Resolves the typed name by the main-path rule, so a relative name lands in the home folder.
    /// </summary>
    public DirectoryInfo GetDir()
    {
        return new DirectoryInfo(KeepDirectoryProperForMainPath(fileName.text));
    }

    /// <summary>
    /// The explorer canvas goes to sortingOrder 6 here, and AreYouSure lowers it to 1. The three
    /// imageBackup values undo the superWhite that AreYouSure gives those buttons.
    /// </summary>
    public void SetToSaveMode()
    {
        saveButton.targetImage.sprite = saveImage;
        isSaving = true;
        isLoading = false;
        theSaveLoadPanel.gameObject.SetActive(true);
        theSaveLoadPanel.GetComponent<Canvas>().sortingOrder = 6;
        doubting = false;
        areYouSurePanel.gameObject.SetActive(false);
        upOneLevelButton.imageBackup = file;
        goHomeButton.imageBackup = folder;
        sortButton.imageBackup = sortAbc;
	    
        saveButtonImage.sprite = saveImage;
        saveButtonImage.GetComponent<LEV_CustomButton>().InstantHover();
    }

    /// <summary>
    /// Opens the explorer to save the level.
    /// </summary>
    public void OpenSaveMenu()
    {
        gameObject.SetActive(true);
        SetToSaveMode();
    }

    /// <summary>
    /// Opens the explorer to load a level; the panel is shown here, as load mode does not show it.
    /// </summary>
    public void OpenLoadMenu()
    {
        gameObject.SetActive(true);
        theSaveLoadPanel.gameObject.SetActive(true);
        SetToLoadMode();
    }

    /// <summary>
    /// Unlike SetToSaveMode, this leaves the panel's visibility, its sorting order, doubting and
    /// the confirmation panel as they are.
    /// </summary>
    public void SetToLoadMode()
    {
        saveButton.targetImage.sprite = loadImage;
        isLoading = true;
        isSaving = false;
        upOneLevelButton.imageBackup = file;
        goHomeButton.imageBackup = folder;

        saveButtonImage.sprite = loadImage;
        saveButtonImage.GetComponent<LEV_CustomButton>().InstantHover();
    }

    /// <summary>
    /// Every time the component is enabled, it copies actualSavePanel's anchored position and size
    /// to testRect and locks editor input.
    /// </summary>
    public void OnEnable()
    {

        
        //measures to ensure correct resolution aspect
        previousResolution = new Vector2(Screen.width, Screen.height);
        testRect.anchoredPosition = actualSavePanel.anchoredPosition;
        testRect.sizeDelta = actualSavePanel.sizeDelta;



        central.LockInput();
    }

    /// <summary>
    /// When CompareVersions returns -1 (the game version is below the one named), all three folders
    /// sit directly under Application.persistentDataPath.
    /// </summary>
    public void Start()
    {
        //if below version 6.2, use the original save system
        if (GlobalVariables.GameMetadata.CompareVersions(GlobalVariables.GameMetadata.GetGameVersion(), "6.2") == -1)
        {
	        homeDir = Path.Combine(Application.persistentDataPath, "Levels");
	        autosavesDir = Path.Combine(Application.persistentDataPath, "Autosaves");
	        backupsDir = Path.Combine(Application.persistentDataPath, "UndoManager", "Backups");

        }
        else
        {
            //else, use the new and pretty save system from 6.2

            if (Prefs.isActualFirstTimeLaunchMods)
            {
                // On a first launch flagged for mods, home becomes the Mods folder and the flag is
                // cleared, so a later Start takes the Levels branch.
                homeDir = Path.Combine(Application.persistentDataPath, "Mods");
                central.UI_Manager.folderForModsLine.SetActive(false);
                Prefs.isActualFirstTimeLaunchMods = false;
            }
            else
            {
                // This is plain concatenation, so DataContainer.path has to end with a separator
                // for Levels to be a child of it.
                homeDir = DataContainer.path + "Levels";
                autosavesDir = Path.Combine(Application.persistentDataPath, "Autosaves");
                backupsDir = Path.Combine(Application.persistentDataPath, "UndoManager", "Backups");
	            central.UI_Manager.folderForModsLine.SetActive(true);
            }
        }

        // The explorer opens at the home folder, which must exist for the listing.
        if (!Directory.Exists(homeDir))
            Directory.CreateDirectory(homeDir);
        // SetToThisDir sets dir before PaintExplorer lists it.
        SetToThisDir(homeDir);
        PaintExplorer();

    }
    
    /// <summary>
    /// Flips the shared sort order, which also decides the order on every later PaintExplorer.
    /// </summary>
    public void ChangeSort()
    {
        DataContainer.sortByAbc = !DataContainer.sortByAbc;
        sortImage.sprite = DataContainer.sortByAbc ? sortAbc : sortTime;
        sortButton.imageBackup = DataContainer.sortByAbc ? sortAbc : sortTime;
        PaintExplorer();
    }

    public void UpOneLevel()
    {
        FindObjectOfType<Canvas>().transform.parent.GetComponent<AudioSource>().PlayOneShot((AudioClip)central.referenceContainer.lookup["UI_Normal"]);
        // Any exception in the move is caught and ends the method silently.
        try
        {
            // dir becomes the parent in every case. The comparison below only decides whether
            // fileName is rewritten and cleared, which is skipped when the parent is the
            // persistent data folder or the home folder.
            dir = dir.Parent;
            // The trailing separator is added because the normalised paths compared here end in
            // one.
            if (dir.FullName + Path.DirectorySeparatorChar != KeepDirectoryProperForMainPath(KeepDirectoryProper(Application.persistentDataPath)) &&
                dir.FullName + Path.DirectorySeparatorChar != KeepDirectoryProperForMainPath(KeepDirectoryProper(homeDir)))
            {
                SetToThisDir(dir.FullName);
                fileName.text = "";
            }
            PaintExplorer();

            // Arriving at home, autosaves or backups switches the matching shortcut button;
            // PaintExplorer has already run UpdateButtonAspects by now.
            if(dir.FullName + Path.DirectorySeparatorChar == KeepDirectoryProperForMainPath(KeepDirectoryProper(homeDir)))
            {
	            goHomeButton.TurnOn(false);
            }

	        if (dir.FullName + Path.DirectorySeparatorChar == KeepDirectoryProperForMainPath(KeepDirectoryProper(autosavesDir)))
	        {
		        goAutosavesButton.TurnOn(true);
	        }

	        if (dir.FullName + Path.DirectorySeparatorChar == KeepDirectoryProperForMainPath(KeepDirectoryProper(backupsDir)))
	        {
		        goBackupsButton.TurnOn(true);
	        }

        }
        catch (Exception e)
        {
            
        }
    }

    /// <summary>
    /// GoAutosaves and GoBackups follow the same steps. SetToThisDir writes the folder into
    /// fileName, which is emptied before the repaint, and the shortcut button is turned on after
    /// it.
    /// </summary>
    public void GoHome()
    {
        FindObjectOfType<Canvas>().transform.parent.GetComponent<AudioSource>().PlayOneShot((AudioClip)central.referenceContainer.lookup["UI_Normal"]);
        SetToThisDir(homeDir);
        fileName.text = "";
        PaintExplorer();
	    goHomeButton.TurnOn(true);
    }
    
   public void GoAutosaves()
   {
       FindObjectOfType<Canvas>().transform.parent.GetComponent<AudioSource>().PlayOneShot((AudioClip)central.referenceContainer.lookup["UI_Normal"]);

       SetToThisDir(autosavesDir);
       fileName.text = "";
       PaintExplorer();
       goAutosavesButton.TurnOn(true);
   }

   public void GoBackups()
   {
       FindObjectOfType<Canvas>().transform.parent.GetComponent<AudioSource>().PlayOneShot((AudioClip)central.referenceContainer.lookup["UI_Normal"]);

       SetToThisDir(backupsDir);
       fileName.text = "";
       PaintExplorer();
       goBackupsButton.TurnOn(true);
   }

    /// <summary>
    /// Only opens the dialog with an empty name; NewFolderCreate does the work.
    /// </summary>
    public void NewFolder()
    {
        FindObjectOfType<Canvas>().transform.parent.GetComponent<AudioSource>().PlayOneShot((AudioClip)central.referenceContainer.lookup["UI_Normal"]);

        newFolderName.text = "";

        newFolderDialogPanel.SetActive(true);
    }

    public void NewFolderCreate()
    {
        FindObjectOfType<Canvas>().transform.parent.GetComponent<AudioSource>().PlayOneShot((AudioClip)central.referenceContainer.lookup["UI_Normal"]);

        // Every dot is removed, so .. no longer names the parent folder. The emptiness test is on
        // the typed text, so a name of only dots asks to create dir itself, which already exists
        // and changes nothing.
        string newFolderPath = newFolderName.text.Replace(".", "");

        if(newFolderName.text != "")
            Directory.CreateDirectory(KeepDirectoryProper(dir.FullName) + KeepDirectoryProper(newFolderPath));

        ExitNewFolder();


        PaintExplorer();
    }

    public void ExitNewFolder()
    {
        FindObjectOfType<Canvas>().transform.parent.GetComponent<AudioSource>().PlayOneShot((AudioClip)central.referenceContainer.lookup["UI_Normal"]);

        newFolderDialogPanel.SetActive(false);
    }

    public void OpenWindowsFolder()
    {
        FindObjectOfType<Canvas>().transform.parent.GetComponent<AudioSource>().PlayOneShot((AudioClip)central.referenceContainer.lookup["UI_Normal"]);
        System.Diagnostics.Process prc = new System.Diagnostics.Process();
        prc.StartInfo.FileName = KeepDirectoryProperForMainPath(dir.FullName);
        prc.Start();
    }


    /// <summary>
    /// The path and the retain-undo flag go into the cross-scene settings, and
    /// central.LoadFromExternal is given the file at that stored path. Afterwards savedLevelCode is
    /// taken from the loaded blocks, so a fresh load counts as saved.
    /// </summary>
    public void ExternalLoad(string filePath, bool useV15loading, bool retainUndoList)
    {
        Prefs.settingsFilePath = filePath;
        Prefs.tryToRetainUndoListOnLoadWithoutSaving = retainUndoList;
        
        //kill music
        ReconnectMusicController mc = FindObjectOfType<ReconnectMusicController>();
        if (mc)
        {
            mc.YeetMusic();
        }
        
        central.LoadFromExternal(new FileInfo(Prefs.settingsFilePath));
        savedLevelCode = ConvertToLevelCode(central.blocks, central.skybox, null);
        
        central.central_pause.gameObject.SetActive(false);
    }


    /// <summary>
    /// An empty field only shows a message. Otherwise the confirmation panel plays its animation,
    /// and the explorer canvas drops to sortingOrder 1 until SetToSaveMode raises it again.
    /// Meanwhile the three buttons show superWhite.
    /// </summary>
    public void AreYouSure()
    {
        if (fileName.text == "")
            FindObjectOfType<Steam_TheAchiever.MessageToFadeHandler>().CreateMessage("Please choose a file or folder");
        else
        {
            
            if (new DirectoryInfo(Path.GetDirectoryName(KeepDirectoryProperForMainPath(fileName.text))) != null)
            {
        
                FindObjectOfType<Canvas>().transform.parent.GetComponent<AudioSource>().PlayOneShot((AudioClip)central.referenceContainer.lookup["UI_Normal"]);

                doubting = true;
                areYouSurePanel.gameObject.SetActive(true);
                areYouSurePanel.GetComponent<Animator>().Play("Save then Load");
                theSaveLoadPanel.GetComponent<Canvas>().sortingOrder = 1;
        
        
                upOneLevelButton.imageBackup = superWhite;
                goHomeButton.imageBackup = superWhite;
                sortButton.imageBackup = superWhite;
            }
            else
            {
                FindObjectOfType<Steam_TheAchiever.MessageToFadeHandler>().CreateMessage("File path is invalid");
            }
        }
            
    }
    
    public void Update()
    {
        // While the window has no focus, input axes are reset every frame so held input does not
        // carry on.
        if (Application.isFocused == false)
        {
            Input.ResetInputAxes();
        }
        
        // Scans until every explorer entry has a sprite; one missing sprite stops the scan for
        // this frame.
        if (everythingLoaded == false)
        {
            if (allFiles != null)
            {
                everythingLoaded = true;
                for (int i = 0; i < allFiles.Count; i++)
                {
                    if (allFiles[i].image.sprite == null)
                    {
                        everythingLoaded = false;
                        break;
                    }
                }
            }
        }


        // Each frame the typed name is mapped to a full path and the warning text is set from it;
        // in load mode the warning is only hidden.
        if (alreadyExistsText)
        {
	        String testDir = fileName.text;

            if (testDir.Length > 0)
            {
                String testDir2;

                try
                {
                    isNotInHomeDir = false;
                    isGood = true;

                    // The .json suffix is added only for the prefix test; testDir itself stays
                    // without it.
                    testDir2 = fileName.text + ".json";
                // A name that starts with the normalised persistent path is already a full path
                // under that folder.
                if (testDir2.Length > 0 && KeepDirectoryProper(testDir2).StartsWith(KeepDirectoryProperForMainPath(KeepDirectoryProper(Application.persistentDataPath))))
                {
                    isNotInHomeDir = true;
                    testDir = KeepDirectoryProperForMainPath(testDir);
                }
                else
                {
	                // Otherwise the first path segment is replaced by the home folder, so a typed
	                // "Levels/track" maps to the home folder plus "/track".
	                testDir = KeepDirectoryProper(testDir);
	                // A name with no separator keeps its whole text: IndexOf gives -1, so
	                // Substring starts at 0 and track becomes the home folder plus /track.
	                testDir = homeDir + Path.DirectorySeparatorChar + testDir.Substring(
	                			testDir.IndexOf(Path.DirectorySeparatorChar) + 1,
	                			testDir.Length - testDir.IndexOf(Path.DirectorySeparatorChar) - 1);
	                testDir = KeepDirectoryProper(testDir);
                }
                }catch(Exception e)
                {
                // After an exception isGood is false, so in save mode the warning says the
                // destination cannot be used.
                isGood = false;
                testDir2 = testDir;
                testDir = homeDir + testDir.Substring(testDir2.IndexOf(Path.DirectorySeparatorChar) + 1, testDir2.Length - testDir2.IndexOf(Path.DirectorySeparatorChar) - 1);

                }

                if (isLoading)
                {
                    alreadyExistsText.color = Color.clear;
                }
                else
                {
                    // The parent folder of the mapped path must exist. The extension is added only
                    // for the existence test, so typing track checks for track.json.
                    if (isGood && Directory.Exists((Directory.GetParent(testDir)).FullName + Path.DirectorySeparatorChar))
                    {
                        if (File.Exists(testDir + ".json"))
                        {
                            // In play mode the same finding is shown in red without the overwrite
                            // notice; outside it, in yellow.
                            if (central.playModeOn)
                            {
                                alreadyExistsText.text = "Output file already exists in same destination";
                                alreadyExistsText.color = Color.red;
                            }
                            else
                            {
                                alreadyExistsText.text = "Output file already exists in same destination, it will be overwritten";
                                alreadyExistsText.color = Color.yellow;
                            }
                        }
                        else
                        {
                            alreadyExistsText.text = "";
                            alreadyExistsText.color = Color.clear;
                        }
                    }
                    else
                    {
                        alreadyExistsText.text = "Cannot save to this destination";
                        alreadyExistsText.color = Color.red;
                    }
                }
	        }
            else
            {
                alreadyExistsText.text = "";
                alreadyExistsText.color = Color.clear;
                isNotInHomeDir = false;
            }
        }
    }

    /// <summary>
    /// Every dot becomes central.canadianNumericSeparator before float.TryParse, which reads by the
    /// current culture. A failed parse or NaN gives 0, so abc gives 0, while an infinity is
    /// returned as it is.
    /// </summary>
    public float ParseFloatElse0(string s)
    {
        float defaultValue = 0f;
		
        if (!float.TryParse(s.Replace(".", central.canadianNumericSeparator), out float result))
        {
	        result = defaultValue;
        }

        if (float.IsNaN(result))
	        result = defaultValue;
        return result;
    }

    /// <summary>
    /// Gathers every BlockProperties whose scene has a name, inactive ones included, and reads a
    /// count from the console; Int32.Parse throws on text that is not an integer. It then clones
    /// that many randomly chosen blocks at the canvas camera's ScreenToWorldPoint of a point built
    /// from the mouse position, the camera's forward times 10 and a random unit vector.
    /// </summary>
    public void BadShit()
    {
        Debug.Log("Parsing...");
        int i = 0;
        List<BlockProperties> all = new List<BlockProperties>();
        BlockProperties[] a = (BlockProperties[])
	        FindObjectsOfType<BlockProperties>(true);
        for (i = 0; i < a.Length; i++)
        {
            if (a[i].gameObject.scene.name != null)
                all.Add(a[i]);
        }

        Debug.Log("how many do you want to spawn?");
        string countNeeded = Console.ReadLine();
        Debug.Log("Spawning...");

        int amount = Int32.Parse(countNeeded);
        for (i = 0; i < amount; i++)
        {
            BlockProperties b = all[UnityEngine.Random.Range(0, all.Count)];
            GameObject instantiatedObject = Instantiate(
	            b.gameObject, //which block to instantiate
	            transform.GetChild(0).GetComponent<Canvas>().worldCamera.ScreenToWorldPoint(transform.GetChild(0).GetComponent<Canvas>().worldCamera.transform.forward * 10 + new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0) + UnityEngine.Random.onUnitSphere), //where to instantiate
	            Quaternion.identity); //rotation you wanna
            
            // Each clone gets a new LEV_RawBlockData with a fresh 63-character ID, white colours,
            // unit local scale, zero offset and velocities, loopTime 1 and no connected IDs.
            instantiatedObject.AddComponent<LEV_RawBlockData>();
            instantiatedObject.GetComponent<LEV_RawBlockData>().blockID = GenerateUniqueID();
            instantiatedObject.GetComponent<LEV_RawBlockData>().isReplaceable = true;
            instantiatedObject.GetComponent<LEV_RawBlockData>().visibilityMode = 0;
            instantiatedObject.GetComponent<LEV_RawBlockData>().modifiedMaterialLocation = "";
            instantiatedObject.GetComponent<LEV_RawBlockData>().callsign = "";
            instantiatedObject.GetComponent<LEV_RawBlockData>().localPosition = new Vector3(0f, 0f, 0f);
            instantiatedObject.GetComponent<LEV_RawBlockData>().localRotation = new Quaternion(0f, 0f, 0f, 0f);
            instantiatedObject.GetComponent<LEV_RawBlockData>().localScale = new Vector3(1f, 1f, 1f);
            instantiatedObject.GetComponent<LEV_RawBlockData>().colorNR = Color.white;
            instantiatedObject.GetComponent<LEV_RawBlockData>().colorFR = Color.white;
            instantiatedObject.GetComponent<LEV_RawBlockData>().colorNG = Color.white;
            instantiatedObject.GetComponent<LEV_RawBlockData>().colorFG = Color.white;
            instantiatedObject.GetComponent<LEV_RawBlockData>().colorNB = Color.white;
            instantiatedObject.GetComponent<LEV_RawBlockData>().colorFB = Color.white;
            instantiatedObject.GetComponent<LEV_RawBlockData>().colorNA = Color.white;
            instantiatedObject.GetComponent<LEV_RawBlockData>().colorFA = Color.white;
            instantiatedObject.GetComponent<LEV_RawBlockData>().colorNEmission = Color.white;
            instantiatedObject.GetComponent<LEV_RawBlockData>().colorFEmission = Color.white;
            instantiatedObject.GetComponent<LEV_RawBlockData>().loopTime = 1f;
            instantiatedObject.GetComponent<LEV_RawBlockData>().connectionOffset = new Vector3(0f, 0f, 0f);
            instantiatedObject.GetComponent<LEV_RawBlockData>().connectedIDs = new int[0];
            instantiatedObject.GetComponent<LEV_RawBlockData>().localVelocity = new Vector3(0f, 0f, 0f);
            instantiatedObject.GetComponent<LEV_RawBlockData>().angularVelocity = new Vector3(0f, 0f, 0f);
        }
    }
    
    /// <summary>
    /// Despite the name, each character is drawn independently from 26 capitals and 10 digits.
    /// Length 8 gives 36^8, about 2.8 trillion, possible strings.
    /// </summary>
    public string GenerateRandomNumber(int length)
    {
	    // Creating a object
	    Random _random = new Random();

	    // Array of alphanum characters in string format
	    const string alphabet = "ABCDEFGHIJKLMNOPQRSTUVWXYZ0123456789";

	    // Using StringBuilder as sb because its 
	    // easy to append random values
	    StringBuilder sb = new StringBuilder();

	    // using for loop because we have to 
	    // print required length output.
	    for (int i = 0; i < length; i++)
	    {
		    int position = _random.Next(0, alphabet.Length);
		    char c = alphabet[position];
		    sb.Append(c);
	    }

	    return sb.ToString();
    }
    
    /// <summary>
    /// Draws 63-character strings until one is not in takenBlockIDs. The result is not added to
    /// that set here, so a caller must record it for later calls to avoid it.
    /// </summary>
    public string GenerateUniqueID()
    {
	    string ID = GenerateRandomNumber(63);
	    while (DataContainer.takenBlockIDs.Contains(ID))
	    {
		    ID = GenerateRandomNumber(63);
	    }

	    return ID;
    }

	/// <summary>
	/// Directory.CreateDirectory returns the new folder's DirectoryInfo, so both branches hand back
	/// the folder.
	/// </summary>
	public DirectoryInfo AssignOrCreateDirectory(string directory)
	{
		if (!Directory.Exists(directory))
		{
			return Directory.CreateDirectory(directory);
		}

		else
			return new DirectoryInfo(directory);
	}
	
	/// <summary>
	/// Writes the level as it is now under a generated name, as the autosave names its files: into
	/// the autosaves folder for an autosave, else into the backups folder.
	/// </summary>
	public void SaveBackup(bool isAutosave)
	{
		// The prefix only marks an author_name string of 64 or more characters; the string is not
		// cut here. For author Ann and level Hill, Ann_Hill has 8 characters, so the file is the
		// cleaned Ann_Hill, an underscore, 8 random characters and .json.
		string generatedFileName = ((DataContainer.level.settings.author + "_" + DataContainer.level.name).Length < 64 ? "" : "__SHORTENED__") + (DataContainer.level.settings.author + "_" + DataContainer.level.name).CleanFromSanitizedFilename() + "_" + GenerateRandomNumber(8) + ".json";
		DirectoryInfo directory = AssignOrCreateDirectory(KeepDirectoryProperForMainPath(isAutosave ? autosavesDir : backupsDir));
		File.WriteAllText(Path.Combine(directory.FullName, generatedFileName), GlobalVariables.Instance.level.GetSaveData_v14());
	}

	/// <summary>
	/// Adds a .json extension when none is given and creates the file empty if absent before
	/// fetching the v14 data; before the first save there is no such file.
	/// </summary>
	public string GetOldStyleLevelContent() //v14 and below
	{
		FileInfo file = levelWeJustSaved;

		// Only a name with no extension at all gets .json; a name such as track.txt is kept as it
		// is.
		if (file != null && Path.GetExtension(file.Name) == "")
		{
			file = new FileInfo(file.FullName + ".json");
		}

		if (file != null && File.Exists(file.FullName) == false)
		{
			// File.Create returns an open stream, which is closed at once so the file can be
			// written afterwards.
			FileStream tempF = File.Create(file.FullName);
			tempF.Close();
		}
		

		// The returned text comes from the level object alone; the file is not read.
		string newLine = GlobalVariables.Instance.level.GetSaveData_v14();

		return newLine;
	}

	public string ConvertCurrentLevelStateToJSON_v15_string()
	{
		// Indented formatting puts each JSON member on its own line.
		return JsonConvert.SerializeObject(ConvertCurrentLevelStateToJSON_v15(), Formatting.Indented);
	}

	public v15LevelJSON ConvertCurrentLevelStateToJSON_v15() //v15+
	{
		return GlobalVariables.Instance.level.GetSaveData_v15();
	}

	/// <summary>
	/// A test map always goes to TEST.json, an autosave (isSaving false) gets a generated name in
	/// the autosaves folder, and a regular save uses the typed name. Each branch sets
	/// placeWeJustSavedOurLevel, and sets levelWeJustSaved and fileWeNeedToLoad to the same file.
	/// </summary>
	public void ExternalSaveFile(string intendedName, bool isTestMap)
	{
		FindObjectOfType<Canvas>().transform.parent.GetComponent<AudioSource>().PlayOneShot((AudioClip)central.referenceContainer.lookup["UI_Save"]);




		////////////////////
		//Determining levelFinalResult
		////////////////////

		string levelFinalResult;
		//v14- saving method
		levelFinalResult = GetOldStyleLevelContent();


        
		if (isTestMap)
		{
			DirectoryInfo directory;
			string fileName = "TEST.json";
			
			// Saving into the autosaves folder makes the external button non-interactable; saving
			// into the home folder makes it interactable.
			if (GlobalVariables.Instance.level.testMapIsInAutosaves)
			{
				directory = new DirectoryInfo(KeepDirectoryProperForMainPath(autosavesDir));
				central.UI_Manager.externalButton.interactable = false;
			}
			else
			{
				directory = new DirectoryInfo(KeepDirectoryProperForMainPath(homeDir));
				central.UI_Manager.externalButton.interactable = true;
			}
			
			// Create does nothing when the folder already exists.
			directory.Create();
			
			placeWeJustSavedOurLevel = directory;
			levelWeJustSaved = new FileInfo(KeepDirectoryProperForMainPath(directory.FullName) + fileName);
			fileWeNeedToLoad = new FileInfo(KeepDirectoryProperForMainPath(directory.FullName) + fileName);
			
			// Create and Close leave an empty file, which WriteAllText then fills, replacing any
			// earlier TEST.json content.
			levelWeJustSaved.Create().Close();
			File.WriteAllText(levelWeJustSaved.FullName, levelFinalResult);
		}
		else if (!isSaving) //autosave
        {
	        // Uses the same naming as SaveBackup, so repeated autosaves of one level differ only
	        // in the 8 random characters.
	        string generatedFileName = ((DataContainer.level.settings.author + "_" + DataContainer.level.name).Length < 64 ? "" : "__SHORTENED__") + (DataContainer.level.settings.author + "_" + DataContainer.level.name).CleanFromSanitizedFilename() + "_" + GenerateRandomNumber(8) + ".json";
	        DirectoryInfo directory = new DirectoryInfo(KeepDirectoryProperForMainPath(autosavesDir));
			directory.Create();
		
			placeWeJustSavedOurLevel = directory;
			levelWeJustSaved = new FileInfo(KeepDirectoryProperForMainPath(directory.FullName) + generatedFileName);
			fileWeNeedToLoad = new FileInfo(KeepDirectoryProperForMainPath(directory.FullName) + generatedFileName);
			
			levelWeJustSaved.Create().Close();
			File.WriteAllText(levelWeJustSaved.FullName, levelFinalResult);
		}
        else //regular save
        {
	        DirectoryInfo directory;

        try
        {
            // The typed name, under the home folder unless it is a full path, names the folder and
            // the file.
            directory = new DirectoryInfo(Path.GetDirectoryName(KeepDirectoryProperForMainPath(intendedName)));
            intendedName = Path.GetFileName(KeepDirectoryProperForMainPath(intendedName));
        }
        catch
            {
                // On any exception the folder falls back to one derived from homeDir, and
                // intendedName keeps the whole typed text.
                directory = new DirectoryInfo(homeDir != null
                    ? Path.GetDirectoryName(homeDir)
                    : Path.Combine(Application.persistentDataPath, "COCONUT"));
            }
		if(directory != null)
        directory.Create();

        placeWeJustSavedOurLevel = directory;

            // An empty name becomes Untitled. Then every .json is removed, not only a trailing
            // one, so track.json becomes track and my.jsonfile becomes myfile.
            if (intendedName.Length == 0)
            {
                intendedName = "Untitled";
            }

            if (intendedName.Contains(".json"))
            {
	            intendedName = intendedName.Replace(".json", "");
            }

            // The level takes the saved name before its content and backup are written.
            DataContainer.level.name = intendedName;
            levelFinalResult = GetOldStyleLevelContent();

            // directory was just created, so KeepDirectoryProperForMainPath ends its path with a
            // separator and the name becomes a child: the maps folder plus track gives
            // maps/track.json.
            levelWeJustSaved = new FileInfo(KeepDirectoryProperForMainPath(directory.FullName) + intendedName + ".json");
		
		fileWeNeedToLoad = new FileInfo(KeepDirectoryProperForMainPath(directory.FullName) + levelWeJustSaved.Name);
		
		if(!File.Exists(levelWeJustSaved.FullName))
			File.WriteAllText(levelWeJustSaved.FullName, levelFinalResult);
		else
		{
			File.Delete(levelWeJustSaved.FullName);
			File.WriteAllText(levelWeJustSaved.FullName, levelFinalResult);
		}
		// A second copy goes to the backups folder under a generated name on every regular save.
		SaveBackup(false);

        // fileName also names the thumbnail that the screenshot maker writes into the save folder:
        // track_Thumbnail.png for track, which LoadImageAsync looks for beside the level file.
        DataContainer.level.fileName = intendedName;
        DataContainer.level.title = intendedName;
        PauseUIManager.instance.UpdateTitleText();
        // Recording the code of the state just written lets ReturnToMainMenu find no unsaved
        // changes until the blocks change.
        savedLevelCode = ConvertToLevelCode(central.blocks, central.skybox, null);
        // Clearing this lets the screenshot maker's Update, once it is not already saving, take a
        // thumbnail into placeWeJustSavedOurLevel on a following frame.
        DataContainer.SAVED_THUMBNAIL = false;
}

		
		

        // Repaints the current folder so a file saved into it appears.
        if(placeWeJustSavedOurLevel != null) //update icon in explorer after saving if it exists
            PaintExplorer();
    }

    //get the file we just saved, mainly for opening in the file explorer afterwards
    public FileInfo GetLevelWeJustSaved()
    {
        return levelWeJustSaved;
	}

    //get the folder we just saved into, again for opening in the file explorer afterwards
    public DirectoryInfo GetFolderWeJustSavedInto()
    {
        return placeWeJustSavedOurLevel;
    }

    //takes a randomString and strips illegal characters out of it
    public string CleanInput(string strong)
    {
        // Keeps only ASCII letters, digits, space, dot, plus, hash and hyphen, so a/b*c_d becomes
        // abcd.
        var rx = new Regex("([^A-Za-z0-9 .+#-])",
                                RegexOptions.Compiled | RegexOptions.CultureInvariant); //regex to avoid special characters
        var match 
            = rx.Replace(strong, "");
        return match;
    }

    //used to alter fix input of level files (.json) to ensure no illegal char - called from value change of input field on UI
    public void SanitizeInputField(string text)
    {
        if(DataContainer.SHOULD_SANITIZE_FILENAMES)
	        fileName.text = fileName.text.CleanFromSanitizedFilename();
    }

    //used to alter fix input of level FOLDERS to ensure no illegal char - called from value change of input field on UI
    public void SanitizeFolderInputField(string text)
    {
        if(DataContainer.SHOULD_SANITIZE_FILENAMES)
	        newFolderName.text = newFolderName.text.CleanFromSanitizedFilename();
    }

    public void SaveFile()
    {
        // The mode is read from the save button's sprite, which SetToSaveMode and SetToLoadMode
        // set; a sprite that is neither does nothing.
        if (saveButton.targetImage.sprite == saveImage)
        {
	        ExternalSaveFile(fileName.text, false);
	        // GetLevelWeJustSaved holds the file ExternalSaveFile has just written, so the message
	        // names it.
	        FindObjectOfType<Steam_TheAchiever.MessageToFadeHandler>().CreateMessage("Saved " + GetLevelWeJustSaved().Name + "!");
        }
        else if (saveButton.targetImage.sprite == loadImage)
        {
            if (fileName.text == "")
                FindObjectOfType<Steam_TheAchiever.MessageToFadeHandler>().CreateMessage("Please choose a file to load from");
            else
            {
                // The typed name is mapped by the main-path rule, so Levels/track.json opens
                // track.json in the home folder.
                ExternalLoad(KeepDirectoryProperForMainPath(fileName.text), false, false);
            }
        }
    }

    public void ImEntirelyUncertain()
    {
        FindObjectOfType<Canvas>().transform.parent.GetComponent<AudioSource>().PlayOneShot((AudioClip)central.referenceContainer.lookup["UI_Normal"]);
        // The confirmation's cancel hides the whole explorer along with the confirmation panel.
        DisableSaveLoadPanel();
    }

    /// <summary>
    /// Hides only the explorer panel; doubting and the confirmation panel are left as they are.
    /// </summary>
    public void ExitSaveMenu()
    {
        FindObjectOfType<Canvas>().transform.parent.GetComponent<AudioSource>().PlayOneShot((AudioClip)central.referenceContainer.lookup["UI_Normal"]);
        theSaveLoadPanel.gameObject.SetActive(false);
    }

    /// <summary>
    /// Destroy takes effect at the end of the frame, so the old entries stay under explorerPanel
    /// until then, while allFiles already starts empty.
    /// </summary>
    public void PaintExplorer()
    {
        allFiles = new List<LEV_FileContent>();
        foreach (Transform child in explorerPanel)
        {
            Destroy(child.gameObject);
        }

        explorerPanel.sizeDelta = new Vector2(explorerPanel.sizeDelta.x, 132);

        var info = new DirectoryInfo(KeepDirectoryProperForMainPath(dir.FullName));

        FileInfo[] files = info.GetFiles("*.*");
        DirectoryInfo[] directories = info.GetDirectories("*");

        List<DirectoryInfo> sortedDirectories;

        // Name sort is ordinal, so capitals come before small letters: Zed comes before apple.
        // Time sort is newest first, the negated comparison reversing the usual order.
        if (DataContainer.sortByAbc)
        {
            Array.Sort(files, (a, b) => String.Compare(Path.GetFileName(a.FullName), Path.GetFileName(b.FullName), StringComparison.Ordinal));
            sortedDirectories = directories.OrderBy(d => d.Name, StringComparer.Ordinal).ToList();
        }
        else
        {
            Array.Sort(files, (a, b) => -a.LastWriteTime.CompareTo(b.LastWriteTime));
            sortedDirectories = directories.OrderByDescending(d => d.LastWriteTime).ToList();
        }

        PopulateGUI(files, sortedDirectories.ToArray());
		
        UpdateButtonAspects();

    }

    /// <summary>
    /// Folders come first, then only files whose extension equals DataContainer.FILE_EXTENSION;
    /// other files take no index. currentYeet rises with every added entry, so the index Configure
    /// receives equals the entry's position in allFiles.
    /// </summary>
    public void PopulateGUI(FileInfo[] files, DirectoryInfo[] directories)
    {
        int currentYeet = 0;
        foreach (var file in directories)
        {
            var c = Instantiate(filePrefab);
            allFiles.Add(c);
            c.parent = this;
            c.folder = true;
            c.central = central;
            c.Configure(file, null, currentYeet);
            c.transform.SetParent(explorerPanel, false);
            currentYeet++;
        }

        foreach (var file in files)
        {
            if (Path.GetExtension(file.FullName) == DataContainer.FILE_EXTENSION)
            {
	            var c = Instantiate(filePrefab);
	            allFiles.Add(c);
	            c.parent = this;
	            c.folder = false;
	            c.central = central;
	            c.Configure(null, file, currentYeet);
	            c.transform.SetParent(explorerPanel, false);
	            currentYeet++;
            }
        }
    }

    /// <summary>
    /// A file outside the persistent data folder is shown by its full path. Inside it, the home
    /// folder's path in newFile becomes Levels/, which KeepDirectoryProperForMainPath maps back, so
    /// home/a/track.json becomes Levels/a/track.json.
    /// </summary>
    public void SelectThisFile(string newFile, FileInfo fileeee)
    {
	    FindObjectOfType<Canvas>().transform.parent.GetComponent<AudioSource>().PlayOneShot((AudioClip)central.referenceContainer.lookup["UI_Normal"]);

        string antiClean = ((string)fileeee.FullName.Clone());
        
        //if level is not in main directory
        if (antiClean.Contains(KeepDirectoryProper(Application.persistentDataPath)) == false)
        {
            //use partial directory
            newFile = antiClean;
        }
        //if level is in main directory
        else
        {
            //yeet off everything else
            newFile = newFile.Replace(KeepDirectoryProperForMainPath(homeDir), @"Levels/");
        }
        
        // A doubled extension loses its last 5 characters: track.json.json becomes track.json.
        if (newFile.Contains(".json.json"))
        {
            newFile = newFile.Remove(newFile.Length - 5, 5);
        }
         
        
        // Slashes then become the system separator, so on a system that uses a backslash the field
        // shows Levels\a\track.json.
        fileName.text = KeepDirectoryProper(newFile);
        
        
    }

    /// <summary>
    /// dir gets the full path by the main-path rule, while the field shows newDir with only its
    /// separators normalised, unmapped.
    /// </summary>
    public void SetToThisDir(string newDir)
    {
        dir = new DirectoryInfo(KeepDirectoryProperForMainPath(newDir));
        fileName.text = KeepDirectoryProper(newDir);
    }

    /// <summary>
    /// Each shortcut is disabled and shows superWhite while dir is already its folder. The
    /// autosaves and backups shortcuts are also disabled when their folder does not exist, and the
    /// up button is disabled at the persistent data folder.
    /// </summary>
    public void UpdateButtonAspects()
    {
        upOneLevelButton.interactable = dir.FullName + Path.DirectorySeparatorChar != KeepDirectoryProper(Application.persistentDataPath);
        upOneLevelButton.imageBackup = dir.FullName + Path.DirectorySeparatorChar == KeepDirectoryProper(Application.persistentDataPath) ? superWhite : file;

        goHomeButton.interactable = dir.FullName + Path.DirectorySeparatorChar != KeepDirectoryProperForMainPath(homeDir);
        goHomeButton.imageBackup = dir.FullName + Path.DirectorySeparatorChar == KeepDirectoryProperForMainPath(homeDir) ? superWhite : folder;

        goAutosavesButton.interactable = (dir.FullName + Path.DirectorySeparatorChar != KeepDirectoryProperForMainPath(autosavesDir))
                                         && Directory.Exists(KeepDirectoryProperForMainPath(autosavesDir));
	    goAutosavesButton.imageBackup = dir.FullName + Path.DirectorySeparatorChar == KeepDirectoryProperForMainPath(autosavesDir) ? superWhite : folder;

        goBackupsButton.interactable = (dir.FullName + Path.DirectorySeparatorChar != KeepDirectoryProperForMainPath(backupsDir))
                                       && Directory.Exists(KeepDirectoryProperForMainPath(backupsDir));
        goBackupsButton.imageBackup = dir.FullName + Path.DirectorySeparatorChar == KeepDirectoryProperForMainPath(backupsDir) ? superWhite : folder;
        
        sortButton.imageBackup = DataContainer.sortByAbc ? sortAbc : sortTime;

    }


    /// <summary>
    /// Waits a frame, then imports the folder sprite or the entry's thumbnail bytes and polls the
    /// importer each frame until it reports done. It then makes a sprite from the 830 by 824
    /// rectangle at the texture's lower left corner and disposes the importer.
    /// </summary>
    public IEnumerator LoadImageAsync(int index)
    {
        yield return null;
        if (allFiles[index].folder)
        {
            AsyncTextureImport.TextureImporter textureImporterOfTruth = new AsyncTextureImport.TextureImporter(folder, GraphicsFormat.R8G8B8A8_SRGB,
            TextureCreationFlags.DontInitializePixels);
			
            while (textureImporterOfTruth.state == AsyncTextureImport.TextureImporter.State.Initial ||
                   textureImporterOfTruth.state == AsyncTextureImport.TextureImporter.State.Scheduled ||
                   textureImporterOfTruth.state == AsyncTextureImport.TextureImporter.State.Loading ||
                   !textureImporterOfTruth.isDone)
            {
                yield return null;
            }
			
            allFiles[index].image.sprite = Sprite.Create(textureImporterOfTruth.texture,
                new Rect(0.0f, 0.0f, 830f, 824f), new Vector2(0.0f, 0.0f));
            
            textureImporterOfTruth.Dispose();
        }
        else
        {
			// The thumbnail path replaces the level extension in the full name, so with .json,
			// track.json gives track_Thumbnail.png. A missing thumbnail hands the importer an
			// empty byte array.
			string thumbnailPath = allFiles[index].file.FullName.Replace(DataContainer.FILE_EXTENSION, "_Thumbnail.png");
			byte[] thumbnailBytes = File.Exists(thumbnailPath) ? File.ReadAllBytes(thumbnailPath) : new byte[0];
			
			AsyncTextureImport.TextureImporter textureImporterOfTruth = new AsyncTextureImport.TextureImporter(thumbnailBytes, GraphicsFormat.R8G8B8A8_SRGB,
			TextureCreationFlags.DontInitializePixels);
			
			while (textureImporterOfTruth.state == AsyncTextureImport.TextureImporter.State.Initial ||
                   textureImporterOfTruth.state == AsyncTextureImport.TextureImporter.State.Scheduled ||
                   textureImporterOfTruth.state == AsyncTextureImport.TextureImporter.State.Loading ||
                   !textureImporterOfTruth.isDone)
			{
				yield return null;
			}
			
			allFiles[index].image.sprite = Sprite.Create(textureImporterOfTruth.texture,
				new Rect(0.0f, 0.0f, 830f, 824f), new Vector2(0.0f, 0.0f));
            
            textureImporterOfTruth.Dispose();
        }
    }

    /// <summary>
    /// Writes both kinds of slash as this system's separator and ends the path of an existing
    /// folder with exactly one separator; any other path keeps its end.
    /// </summary>
    public string KeepDirectoryProper(string path)
    {
        path = path.Replace('\\', Path.DirectorySeparatorChar).Replace('/', Path.DirectorySeparatorChar);
        // Only a path naming an existing folder gets a trailing separator, so the same text can
        // come out differently before and after the folder is created. Comparisons that add a
        // separator to dir.FullName rely on dir existing.
        if (!Directory.Exists(path))
            return path;
        return path.TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
    }

    /// <summary>
    /// The same rule for a path under the main path: a full path stays, a relative one lies in the
    /// home folder, its first folder (the "Levels/" that SelectThisFile writes) standing for the
    /// home folder itself.
    /// </summary>
    public string KeepDirectoryProperForMainPath(string path)
    {
        path = KeepDirectoryProper(path.Trim());
        if (Path.IsPathRooted(path))
            return path;
        // Everything up to and including the first separator is dropped, so Levels/a/track becomes
        // home/a/track. A name with no separator (IndexOf -1) is kept whole, so track becomes
        // home/track.
        return KeepDirectoryProper(Path.Combine(homeDir, path.Substring(path.IndexOf(Path.DirectorySeparatorChar) + 1)));
    }

    /// <summary>
    /// The level code as last saved or loaded (without the editor camera), to tell unsaved changes
    /// by; it outlives the editor scene, as a level tested in a race comes back.
    /// </summary>
    public static string savedLevelCode;

    /// <summary>
    /// The level code: a first line with the metadata of the level open in the editor (its v15
    /// JSON without the blocks, encrypted as level files keep it, see GeneralLevelLoadStatic), an
    /// empty line, then a block a line (LevelLine). The race's level loader reads the lines after
    /// the first. With an editor camera its place is kept too.
    /// </summary>
    public static string ConvertToLevelCode(List<BlockProperties> blocks, SkyboxManager skybox, Transform editorCamera)
    {
        v15LevelJSON level = new v15LevelJSON();
        level.levelName = DataContainer.level.name;
        level.authorName = DataContainer.level.settings.author;
        level.level_UID = DataContainer.level.UID;
        // With no skybox manager the skybox number is 0.
        level.skybox = skybox != null ? skybox.currentSkybox : 0;
        level.skyboxCustom = SkyboxManager.creator.ToRawCustomSkyObjects();
        if (editorCamera != null)
        {
            level.editorCam_Position = editorCamera.position;
            level.editorCam_EulerAngles = editorCamera.eulerAngles;
        }
        List<string> lines = new List<string> { Encryption.Encrypt(JsonConvert.SerializeObject(level, JSONSettings.GetZeeplevelSettings())), "" };
        // Blocks follow in list order, one line each, so two blocks give four lines in all:
        // metadata, empty, and two block lines.
        lines.AddRange(blocks.Select(b => LevelLine(new BlockPropertyJSON
        {
            position = b.transform.position,
            eulerAngles = b.transform.eulerAngles,
            localScale = b.transform.localScale,
            properties = b.properties,
            blockID = b.blockID,
            UID = b.UID,
            paint = b.overrideBlockMaterial != null ? b.overrideBlockMaterial.name : "",
            modIOPropertyData = b.modIOPropertyData
        })));
        return string.Join("\n", lines);
    }

    /// <summary>
    /// A block's line of the level code: the 49 comma fields that the race's level loader reads
    /// (the block ID in the eighth, the others it reads left at 0), the editor's values in fields
    /// it leaves: the UID first, then position and rotation, after the block ID the scale, the
    /// paint and the keyed values (their JSON, quoted as a CSV field); the property values follow
    /// the 49.
    /// </summary>
    public static string LevelLine(BlockPropertyJSON block)
    {
        // Fields not written stay as the text 0: field 0 is the UID, 1 to 3 position, 4 to 6 Euler
        // angles, 7 the block ID, 8 to 10 scale, 11 paint and 12 keyed values. Fields 13 to 48
        // stay zero, and properties run from 49 on.
        string[] fields = Enumerable.Repeat("0", 49).ToArray();
        fields[0] = block.UID;
        WriteVector(fields, 1, block.position);
        WriteVector(fields, 4, block.eulerAngles);
        fields[7] = block.blockID.ToString(System.Globalization.CultureInfo.InvariantCulture);
        WriteVector(fields, 8, block.localScale);
        fields[11] = block.paint;
        // Inner quotes are doubled, as CSV asks, so {"a":1} is written as "{""a"":1}".
        fields[12] = "\"" + JsonConvert.SerializeObject(block.modIOPropertyData).Replace("\"", "\"\"") + "\"";
        // Number writes each property in round-trip form with a dot, so ReadLevelLine's
        // float.Parse gives back the same value.
        return string.Join(",", fields.Concat(block.properties.Select(Number)));
    }

    /// <summary>
    /// The block of a level code line, as LevelLine writes it; an older line without keyed values
    /// gives none.
    /// </summary>
    public static BlockPropertyJSON ReadLevelLine(string line)
    {
        // SPLIT_RE keeps the quoted field 12 whole even when its JSON holds commas; the line needs
        // at least 13 fields for the indexing below.
        string[] fields = Regex.Split(line, SPLIT_RE);
        // The block ID is parsed as a float and cast, so 3.0 also reads as 3. Field 12 loses its
        // outer quotes and doubled quotes before JSON parsing, and an unquoted field 12, such as
        // an older line's 0, gives null. Every field from index 49 is a property.
        return new BlockPropertyJSON
        {
            UID = fields[0],
            position = ReadVector(fields, 1),
            eulerAngles = ReadVector(fields, 4),
            blockID = (int)float.Parse(fields[7], System.Globalization.CultureInfo.InvariantCulture),
            localScale = ReadVector(fields, 8),
            paint = fields[11],
            modIOPropertyData = fields[12].StartsWith("\"") ? JsonConvert.DeserializeObject<PropertyDictionariesJSON>(fields[12].Substring(1, fields[12].Length - 2).Replace("\"\"", "\"")) : null,
            properties = fields.Skip(49).Select(f => float.Parse(f, System.Globalization.CultureInfo.InvariantCulture)).ToList()
        };
    }

    /// <summary>
    /// A level code's lines as a v15 level: its metadata from the first line when that holds them
    /// (a line without commas), its blocks from the lines after the first, unless the metadata
    /// bring their own.
    /// </summary>
    public static v15LevelJSON ReadLevelCode(string[] lines)
    {
        // Without a metadata first line, the level starts empty and only its blocks are filled.
        v15LevelJSON level = lines.Length > 0 && LevelSerializer.IsMetadataLine(lines[0])
            ? JsonConvert.DeserializeObject<v15LevelJSON>(Encryption.Decrypt(lines[0]), JSONSettings.GetNoSelfReferencesNo())
            : new v15LevelJSON();
        // Only nonblank lines count, so the empty second line is dropped: meta, empty, b1 and a
        // blank line give just b1.
        level.allBlocks = level.allBlocks ?? lines.Skip(1).Where(l => l.Trim().Length > 0).ToList();
        return level;
    }

    /// <summary>
    /// R keeps enough digits to read back the same float, and the invariant culture always writes a
    /// dot, so 0.1f is written 0.1.
    /// </summary>
    static string Number(float value)
    {
        return value.ToString("R", System.Globalization.CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// Writes x, y and z into three consecutive fields starting at index; ReadVector reads them
    /// back from the same place.
    /// </summary>
    static void WriteVector(string[] fields, int index, Vector3 value)
    {
        fields[index] = Number(value.x);
        fields[index + 1] = Number(value.y);
        fields[index + 2] = Number(value.z);
    }

    static Vector3 ReadVector(string[] fields, int index)
    {
        return new Vector3(float.Parse(fields[index], System.Globalization.CultureInfo.InvariantCulture),
            float.Parse(fields[index + 1], System.Globalization.CultureInfo.InvariantCulture),
            float.Parse(fields[index + 2], System.Globalization.CultureInfo.InvariantCulture));
    }
}
