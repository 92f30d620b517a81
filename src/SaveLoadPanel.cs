/*
 * Runs the level save and load dialog: a file browser plus save and load actions. Save1orLoad0
 * switches the panel's captions and icon between the two modes. PaintExplorer rebuilds a list of
 * folder buttons and then file buttons for dir; clicking one either moves dir into that folder or
 * copies the file name into the input field. SaveFile can rebuild the levels folder under the
 * user's documents, normalizes the typed name, and stops once on a name that already exists. It
 * then writes allObjects as JSON and closes the dialog. LoadFile hands dir and the typed name to
 * LoadLevel and keeps the returned blocks as allObjects, so a later save writes what was loaded.
 */
using System.Collections.Generic;
using UnityEngine;
using TMPro;
using UnityEngine.UI;
using System.IO;
using Rewired;
using UnityEngine.EventSystems;
using Leguar.TotalJSON;

public class SaveLoadPanel : MonoBehaviour
{
    /// <summary>
    /// Matches a comma only when an even number of double quotes follows it, that is, a comma
    /// outside quoted text.
    /// </summary>
    public static readonly string SPLIT_RE = @",(?=(?:[^""]*""[^""]*"")*(?![^""]*""))";
    /// <summary>
    /// Matches any line-ending form. The two-character forms come first, so "\r\n" counts as a
    /// single break.
    /// </summary>
    public static readonly string LINE_SPLIT_RE = @"\r\n|\n\r|\n|\r";
    public static readonly char[] TRIM_CHARS = { '\"' };

    public SkyboxManager skybox;
    public MoveCamera moveCameraScript;
    public SwitchEditorTool switchEditorScript;
    public EditObjects editObjectsScript;
    public RectTransform theSaveLoadPanel;
    public RectTransform explorerPanel;

    public RectTransform filePrefab;

    public TextMeshProUGUI URLText;
    public TextMeshProUGUI alreadyExistsText;

    public RectTransform testRect;

    public Vector2 previousResolution;

    public List<RectTransform> allButtons;
    public List<BlockProperties> allObjects;

    public RectTransform areYouSurePanel;
    public bool doubting;

    public Button upOneLevelButton;
    public Button goHomeButton;
    public Button saveButton;
    public Button areYouSureSaveButton;
    public Button areYouSureNoThanks;
    public Button exitSaveMenuButton;
    public TMP_InputField fileName;

    public Sprite loadImage;
    public Sprite saveImage;
    public Sprite file;
    public Sprite folder;

    public Image saveButtonImage;

    /// <summary>
    /// Full path of the home folder, or empty until it is set. UpOneLevel and GoHome treat it as
    /// the top of the browser.
    /// </summary>
    public string homeDir = "";

    /// <summary>
    /// The folder being browsed, and the one saves and loads use. While it is null, SaveFile and
    /// LoadFile return at once.
    /// </summary>
    public DirectoryInfo dir;

    public bool isSaving;
    public BlockList globalBlockList;

    // Start is called before the first frame update
    void Start()
    {

    }

    public void Save1orLoad0(bool eh)
    {
        isSaving = eh;

        if (isSaving)
        {
            saveButtonImage.sprite = saveImage;

            saveButton.GetComponentInChildren<TextMeshProUGUI>().text = "SAVE";
            saveButton.transform.parent.GetComponentInChildren<TextMeshProUGUI>().text = "SAVE!";
        }
        else
        {
            saveButtonImage.sprite = loadImage;

            saveButton.GetComponentInChildren<TextMeshProUGUI>().text = "LOAD";
            saveButton.transform.parent.GetComponentInChildren<TextMeshProUGUI>().text = "LOAD!";
        }
    }

    void Update()
    {
        // Any difference between testRect's position and previousResolution fades the warning to
        // alpha 0. That re-arms the existing-file check in SaveFile.
        if (previousResolution != (Vector2)testRect.position)
        {
            alreadyExistsText.color = new Vector4(alreadyExistsText.color.r, alreadyExistsText.color.g, alreadyExistsText.color.b, 0);
        }
    }

    public void ExitSaveMenu()
    {
        // Outside afterPlayMode, the cursor is confined and hidden and noEscape is cleared. The
        // panel is hidden in either case.
        if (!moveCameraScript.afterPlayMode)
        {
            Cursor.lockState = CursorLockMode.Confined;
            Cursor.visible = false;
            moveCameraScript.noEscape = false;
        }

        switchEditorScript.savePanel.SetActive(false);
    }

    public void SaveFile()
    {
        string defaultUserPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.MyDocuments);

        // Nothing is saved while no folder is being browsed.
        if (dir == null)
        {
            return;
        }
        // Only when the home folder is being browsed is the levels folder resolved again. The code
        // looks for "My Games" and its "MyCustomLevels" subfolder under the documents folder,
        // creates them when missing, and points dir at the result.
        if (dir.FullName == homeDir || (homeDir != "" && dir == null))
        {
            if (dir == null)
            {
                foreach (string directory in Directory.GetDirectories(defaultUserPath))
                {
                    if (directory == defaultUserPath + "/My Games")
                    {
                        foreach (string directoryButOne in Directory.GetDirectories(defaultUserPath + "/My Games"))
                        {
                            if (directoryButOne == defaultUserPath + "/My Games/MyCustomLevels")
                            {
                                dir = new DirectoryInfo(defaultUserPath + "/My Games/MyCustomLevels");
                                homeDir = dir.FullName;
                            }
                        }

                        if (dir == null)
                        {
                            DirectoryInfo levelsFolder = Directory.CreateDirectory(defaultUserPath + "/My Games/MyCustomLevels");
                            dir = new DirectoryInfo(defaultUserPath + "/My Games/MyCustomLevels");
                            homeDir = dir.FullName;
                        }
                    }
                }

                if (dir == null)
                {
                    DirectoryInfo gamesFolder = Directory.CreateDirectory(defaultUserPath + "/My Games");
                    DirectoryInfo levelsFolder = Directory.CreateDirectory(defaultUserPath + "/My Games/MyCustomLevels");
                    dir = new DirectoryInfo(defaultUserPath + "/My Games/MyCustomLevels");
                    homeDir = dir.FullName;
                }
            }

            else
            {
                // This is true only while "My Games" was found without "MyCustomLevels", and in
                // that case the subfolder is created. If it is still false afterwards, the
                // CreateDirectory calls below run; those leave an existing folder as it is.
                bool hasCustomLevelsFolder = false;
                foreach (string directory in Directory.GetDirectories(defaultUserPath))
                {
                    if (directory == defaultUserPath + "/My Games")
                    {
                        hasCustomLevelsFolder = true;
                        foreach (string directoryButOne in Directory.GetDirectories(defaultUserPath + "/My Games"))
                        {
                            if (directoryButOne == defaultUserPath + "/My Games/MyCustomLevels")
                            {
                                hasCustomLevelsFolder = false;
                                dir = new DirectoryInfo(defaultUserPath + "/My Games/MyCustomLevels");
                            }
                        }

                        if (hasCustomLevelsFolder == true)
                        {
                            DirectoryInfo levelsFolder = Directory.CreateDirectory(defaultUserPath + "/My Games/MyCustomLevels");
                            dir = new DirectoryInfo(defaultUserPath + "/My Games/MyCustomLevels");
                        }
                    }
                }

                if (hasCustomLevelsFolder == false)
                {
                    DirectoryInfo gamesFolder = Directory.CreateDirectory(defaultUserPath + "/My Games");
                    DirectoryInfo levelsFolder = Directory.CreateDirectory(defaultUserPath + "/My Games/MyCustomLevels");
                    dir = new DirectoryInfo(defaultUserPath + "/My Games/MyCustomLevels");
                }
            }

        }
        // homeDir is set to dir on every save, so the folder saved into becomes the home folder.
        homeDir = dir.FullName;

        string fileNameText = fileName.text;
        char filler = '0';
        bool hasFileExtension = false;
        // If the name has an extension, everything from the last dot on is removed, and ".txt" is
        // added after the name has been adjusted. For example, "Hills.json" is saved as
        // "Hills00.txt". A name typed without an extension is saved with none.
        if (Path.GetExtension(fileNameText) != "")
        {
            hasFileExtension = true;
            for (int i = 0; i < fileNameText.Length; i++)
            {
                if ((char)fileNameText[fileNameText.Length - 1 - i] == '.')
                {
                    fileNameText = fileNameText.Remove(fileNameText.Length - 1 - i);
                    break;
                }
            }
        }

        // Trimming happens after the extension is removed. For example, "  Hills .txt" becomes
        // "Hills".
        fileNameText = fileNameText.Trim();

        if (fileNameText.Length > 0)
        {
            char[] fileNameCharArray = fileNameText.ToCharArray();
            char bruh = fileNameCharArray[fileNameCharArray.Length - 1];
            // A name ending in a digit gets its last two characters turned into "00". For example,
            // "Track7" becomes "Trac00". An all-zero name gets "00" appended. A one-character name
            // other than "0" becomes "0".
            if(char.IsDigit(fileNameCharArray[fileNameCharArray.Length-1]))
            {
                // Walks back from the end past trailing '0' characters to the first other
                // character. For example, "Lap10" skips the final '0', finds '1' at index 3, and
                // sets indexes 3 and 4 to give "Lap00".
                bool badZero = true;
                int i = 1;
                while (badZero == true)
                {
                    int zeros = fileNameText.Length - i;
                    if (zeros < 0)
                    {
                        badZero = false;
                        fileNameText = fileNameText + "00";
                    }

                    else if (fileNameCharArray[zeros] != '0')
                    {
                        badZero = false;
                        fileNameCharArray[zeros] = '0';
                        if (zeros + 1 < fileNameCharArray.Length)
                        {
                            fileNameCharArray[zeros + 1] = '0';
                        }
                        else if (zeros > 0)
                        {
                            fileNameCharArray[zeros - 1] = '0';
                        }
                        fileNameText = new string(fileNameCharArray);
                    }

                    i++;
                }
            }
            else
            {
                fileNameText = fileNameText + "00";
            }
        }
        else
        {
            // A name that is empty after trimming becomes "Level00". For example, ".txt" loses
            // everything at the dot and is saved as "Level00.txt".
            fileNameText = "Level00";
        }

        if (hasFileExtension == true)
        {
            fileNameText = fileNameText + ".txt";
        }

        // The scan runs only while the warning is not fully visible. With the warning showing,
        // saving again under the same name writes over the file.
        if (alreadyExistsText.color != new Color(alreadyExistsText.color.r, alreadyExistsText.color.g, alreadyExistsText.color.b, 1))
        {
            foreach (string filePath in Directory.GetFiles(dir.FullName))
            {
                FileInfo f = new FileInfo(filePath);
                // The comparison uses the same name the file is written under.
                if (f.Name == fileNameText)
                {
                    // Shows the warning and stops without saving; pressing save again writes over
                    // the file.
                    alreadyExistsText.color = new Vector4(alreadyExistsText.color.r, alreadyExistsText.color.g, alreadyExistsText.color.b, 1);

                    return;
                }
            }
        }
        
        // The skybox index is turned into a name. Indexes outside 0 to 11 get the "Tulip-Morning"
        // name while SkyboxNumber keeps the raw index; for example, 13 is saved as number 13 with
        // that name.
        int newCurrentYeet = (skybox.currentSkybox);
        string skyboxNameLol = "";
        switch (newCurrentYeet)
        {
            default:
                skyboxNameLol = "Tulip-Morning";
                break;

            case 0:
                skyboxNameLol = "Tulip-Morning";
                break;
            case 1:
                skyboxNameLol = "Tulip-Noon";
                break;
            case 2:
                skyboxNameLol = "Tulip-Evening";
                break;
            case 3:
                skyboxNameLol = "Tulip-Night";
                break;
            case 4:
                skyboxNameLol = "Flowers-Morning";
                break;
            case 5:
                skyboxNameLol = "Flowers-Noon";
                break;
            case 6:
                skyboxNameLol = "Flowers-Evening";
                break;
            case 7:
                skyboxNameLol = "Flowers-Night";
                break;
            case 8:
                skyboxNameLol = "StarField-Morning";
                break;
            case 9:
                skyboxNameLol = "StarField-Noon";
                break;
            case 10:
                skyboxNameLol = "StarField-Evening";
                break;
            case 11:
                skyboxNameLol = "StarField-Night";
                break;
        }

        // Layout: SkyboxNumber, SkyboxName, and a BlockData array with one object per block in
        // allObjects order.
        JSON myJsonLevel = new JSON();
        myJsonLevel.Add("SkyboxNumber", newCurrentYeet);
        myJsonLevel.Add("SkyboxName", skyboxNameLol);
        myJsonLevel.Add("BlockData", new JArray());

        for (int p = 0; p < allObjects.Count; p++)
        {
            // GetJSON(p) finds the object just appended, since each block's object goes in at
            // index p.
            myJsonLevel.GetJArray("BlockData").Add(new JSON());
            myJsonLevel.GetJArray("BlockData").GetJSON(p).Add("PrefabName", allObjects[p].prefabName);
            myJsonLevel.GetJArray("BlockData").GetJSON(p).Add("Collidable",allObjects[p].collidable);
            // A block without an override material is saved with the paint name "PAINT_Metal".
            if (allObjects[p].overrideBlockMaterial != null)
            {
                myJsonLevel.GetJArray("BlockData").GetJSON(p).Add("Paint",allObjects[p].overrideBlockMaterial.name);
            }
            else
            {
                myJsonLevel.GetJArray("BlockData").GetJSON(p).Add("Paint","PAINT_Metal");
            }

            // Position and rotation are saved in world space, while scale is the local scale.
            myJsonLevel.GetJArray("BlockData").GetJSON(p).Add("PositionX",allObjects[p].transform.position.x);
            myJsonLevel.GetJArray("BlockData").GetJSON(p).Add("PositionY",allObjects[p].transform.position.y);
            myJsonLevel.GetJArray("BlockData").GetJSON(p).Add("PositionZ",allObjects[p].transform.position.z);
            
            myJsonLevel.GetJArray("BlockData").GetJSON(p).Add("RotationX",allObjects[p].transform.eulerAngles.x);
            myJsonLevel.GetJArray("BlockData").GetJSON(p).Add("RotationY",allObjects[p].transform.eulerAngles.y);
            myJsonLevel.GetJArray("BlockData").GetJSON(p).Add("RotationZ",allObjects[p].transform.eulerAngles.z);
            
            myJsonLevel.GetJArray("BlockData").GetJSON(p).Add("ScaleX",allObjects[p].transform.localScale.x);
            myJsonLevel.GetJArray("BlockData").GetJSON(p).Add("ScaleY",allObjects[p].transform.localScale.y);
            myJsonLevel.GetJArray("BlockData").GetJSON(p).Add("ScaleZ",allObjects[p].transform.localScale.z);
            
            myJsonLevel.GetJArray("BlockData").GetJSON(p).Add("GraspSize",allObjects[p].graspSize);
            myJsonLevel.GetJArray("BlockData").GetJSON(p).Add("Magnetic",allObjects[p].isMagnetic);
            myJsonLevel.GetJArray("BlockData").GetJSON(p).Add("Layer",allObjects[p].gameObject.layer);
            myJsonLevel.GetJArray("BlockData").GetJSON(p).Add("Tag",allObjects[p].tag);
            myJsonLevel.GetJArray("BlockData").GetJSON(p).Add("BounceHeight",allObjects[p].bounceHeight);
            myJsonLevel.GetJArray("BlockData").GetJSON(p).Add("CheckpointForced",allObjects[p].checkpointForced);
            myJsonLevel.GetJArray("BlockData").GetJSON(p).Add("EnableClouds",allObjects[p].enableCloudz);
            myJsonLevel.GetJArray("BlockData").GetJSON(p).Add("Friction",allObjects[p].friction);
            myJsonLevel.GetJArray("BlockData").GetJSON(p).Add("GantryCheck",allObjects[p].gantryCheck);
            myJsonLevel.GetJArray("BlockData").GetJSON(p).Add("OffsetTime",allObjects[p].offsetTime);

            myJsonLevel.GetJArray("BlockData").GetJSON(p).Add("SignMessage",allObjects[p].signMessage);
            myJsonLevel.GetJArray("BlockData").GetJSON(p).Add("SignLocalizationID",allObjects[p].signLocalizationID);
            myJsonLevel.GetJArray("BlockData").GetJSON(p).Add("SignSize",allObjects[p].signSize);
        }

        if (File.Exists((dir.FullName + "/" + fileNameText)))
        {
            File.Delete((dir.FullName + "/" + fileNameText));
        }
        // The whole level is written as one string under dir, replacing any file with that name.
        File.WriteAllText(dir.FullName + "/" + fileNameText, myJsonLevel.CreateString());

        // Reached only after a write. The early return for an existing name leaves the dialog open
        // with the warning showing.
        ExitSaveMenu();
    }

    /// <summary>
    /// Each block with prefabName "CLIFF" is turned 90 degrees about its own Z axis and moved to
    /// local x and z of 0, keeping its local y.
    /// </summary>
    public void RotateAllCliffs()
    {
        foreach (BlockProperties obj in allObjects)
        {
            if (obj.prefabName == "CLIFF")
            {
                obj.transform.Rotate(new Vector3(0, 0, 90), Space.Self);
                obj.transform.localPosition = new Vector3(0f, obj.transform.localPosition.y, 0f);
            }
        }
    }

    public void LoadFile()
    {
        {
            // Nothing is loaded while dir is null, as nothing is saved then; the home folder, where
            // saves are written, loads like any other.
            if (dir == null)
            {
                return;
            }

            // fileName.text is passed as typed, without the name changes SaveFile makes. Loading
            // therefore needs the exact file name, such as one picked from the list. The returned
            // list replaces allObjects.
            LoadLevel loadLevelScript = ScriptableObject.CreateInstance<LoadLevel>();

            bool correctLevel = true;
            allObjects = loadLevelScript.LoadingLevel(dir.FullName, fileName.text, correctLevel, globalBlockList, true, false, null, skybox.gameObject);
        }
        ExitSaveMenu();
    }

    public void ImEntirelyUncertain()
    {
        AreYouSure();
    }

    public void AreYouSure()
    {
        // Shows the confirmation panel and sets doubting.
        areYouSurePanel.gameObject.SetActive(true);
        doubting = true;
    }

    public void UpOneLevel()
    {
        // Stops at the home folder, at a root, or when no folder is set. Starting inside home,
        // browsing therefore cannot climb above it.
        if (dir == null || dir.FullName == homeDir || dir.Parent == null)
        {
            return;
        }

        dir = dir.Parent;
        PaintExplorer();
    }

    public void GoHome()
    {
        // Does nothing when no home is known or when home is already shown.
        if (homeDir == "" || dir.FullName == homeDir)
        {
            return;
        }

        dir = new DirectoryInfo(homeDir);
        PaintExplorer();
    }

    public void PaintExplorer()
    {
        // Destroy takes effect at the end of the frame, but the list is cleared at once, so the
        // new buttons replace the old ones in allButtons.
        for (int i = 0; i < allButtons.Count; i++)
        {
            Destroy(allButtons[i].gameObject);
        }

        allButtons.Clear();

        DirectoryInfo[] directories = dir.GetDirectories();
        FileInfo[] files = dir.GetFiles();

        PopulateGUI(files, directories);
    }

    public void PopulateGUI(FileInfo[] files, DirectoryInfo[] directories)
    {
        // blockPos is the vertical offset, moving down 25 for each entry. positionThings counts
        // folders first and then files. For example, with 2 folders and 3 files, the folders sit
        // at y 0 and -25 and files[0] to files[2] at -50 to -100.
        int blockPos = 0;
        int positionThings = 0;

        for (int i = 0; i < (files.Length + directories.Length); i++)
        {
            RectTransform newButton = Instantiate(filePrefab);
            newButton.transform.SetParent(explorerPanel.transform);
            newButton.GetComponent<FileButtonProperties>().skybox = skybox;

            Vector2 pos = new Vector2(0, -blockPos);
            newButton.anchoredPosition = pos;

            allButtons.Add(newButton);
            blockPos += 25;

            if (positionThings < directories.Length)
            {
                newButton.name = directories[positionThings].Name;
                newButton.GetComponent<FileButtonProperties>().fileName.text = directories[positionThings].Name;
                newButton.GetComponent<FileButtonProperties>().fileImage.sprite = folder;
                newButton.GetComponent<FileButtonProperties>().pathName = directories[positionThings].FullName;

                // The folder is copied into a local variable so that each lambda captures its own
                // entry. Capturing positionThings would leave every button with that variable's
                // final value.
                DirectoryInfo newHeHe = directories[positionThings];
                newButton.GetComponent<Button>().onClick.AddListener(() => SetToThisDir(newHeHe.FullName));
            }
            else
            {
                newButton.name = files[positionThings - directories.Length].Name;
                newButton.GetComponent<FileButtonProperties>().fileName.text = files[positionThings - directories.Length].Name;
                newButton.GetComponent<FileButtonProperties>().fileImage.sprite = file;
                newButton.GetComponent<FileButtonProperties>().pathName = files[positionThings - directories.Length].FullName;

                // The same per-entry capture as for folders, here for the file name.
                string yeet = files[positionThings - directories.Length].Name;
                newButton.GetComponent<Button>().onClick.AddListener(() => SelectThisFile(yeet));
                newButton.GetComponent<FileButtonProperties>().isFile = true;
            }

            positionThings += 1;
        }
    }

    public void SelectThisFile(string newFile)
    {
        // Only the name is stored; save and load combine it with dir.
        fileName.text = newFile;
    }

    public void SetToThisDir(string newDir)
    {
        // Any folder can be entered; there is no check against homeDir here.
        dir = new DirectoryInfo(newDir); ;

        PaintExplorer();
    }

    /// <summary>
    /// Up and home are offered only where UpOneLevel and GoHome would move.
    /// </summary>
    public void UpdateButtonAspects()
    {
        upOneLevelButton.interactable = dir != null && dir.FullName != homeDir && dir.Parent != null;
        goHomeButton.interactable = dir != null && homeDir != "" && dir.FullName != homeDir;
    }
}
