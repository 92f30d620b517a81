// The host's part for the level editor's level files: the save and load panel (LEV_SaveLoad, the editor's mySave and
// myLoad) with its explorer, file name, folder buttons, confirmation and new-folder dialog, and the explorer's file
// entry prefab (LEV_FileContent); the skybox manager whose skybox a level keeps; the thumbnail maker on the editor
// camera; the toolbar's test button (LEV_TestMap) that races the level; the unsaved-content popup that the pause
// menu's quit opens; the pause screen's level title, the editor's message line and the UI sounds. Sprites and sounds
// are blank placeholders.
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using static Start.SceneParts;

namespace Start
{
    public static class LevelFilesParts
    {
        public static void Create(LEV_LevelEditorCentral central, Transform canvas)
        {
            GameObject root = central.gameObject;
            // The editor root gets an AudioSource, and the two clips are registered in the
            // reference container's lookup under "UI_Normal" and "UI_Save" so they can be fetched
            // by key; Resources.Load gives null for a missing path, so a missing clip is stored as
            // null rather than failing here.
            root.AddComponent<AudioSource>();
            central.referenceContainer.lookup["UI_Normal"] = Resources.Load<AudioClip>("Sounds/UI_Normal");
            central.referenceContainer.lookup["UI_Save"] = Resources.Load<AudioClip>("Sounds/UI_Save");
            central.skybox = Add<SkyboxManager>("SkyboxManager", root.transform);
            // Unity throws when a tag is not defined in the project's tag list, so "SkyboxManager"
            // must exist there.
            central.skybox.gameObject.tag = "SkyboxManager";

            // The thumbnail maker and camera manager sit on the editor camera's object; the sky
            // camera is made a child of that camera, so it follows the main camera's transform.
            var thumbnails = central.cam.gameObject.AddComponent<LEV_ScreenshotMaker>();
            central.cam.gameObject.AddComponent<LEV_CamManager>();
            thumbnails.central = central;
            thumbnails.mainCamera = central.cam;
            thumbnails.skyCamera = Add<Camera>("SkyCamera", central.cam.transform);

            var message = UI<Steam_TheAchiever.MessageToFadeHandler>("Message", canvas);
            message.messageText = Text("MessageText", message.transform);
            // PauseUIManager is added to the canvas, but its title text is placed under the pause
            // object, so the title moves and hides with that object.
            canvas.gameObject.AddComponent<PauseUIManager>().titleText = (TextMeshProUGUI)Text("LevelTitle", central.central_pause.transform);

            SaveLoad(central, canvas);

            var testMap = root.AddComponent<LEV_TestMap>();
            testMap.central = central;
            testMap.GlobalLevel = RaceScene.GlobalLevel;
            // Transform.Find with a plain name searches only direct children of the canvas, so a
            // Toolbar nested deeper would give null here.
            EditorScene.EditorButton("TestMap", canvas.Find("Toolbar"), "Test", central, testMap.TestMap);

            var popup = Panel("UnsavedContent", canvas, false).gameObject.AddComponent<UnsavedContentPopup>();
            popup.MiddleText = Text("MiddleText", popup.transform);
            // ShouldQuit is created here before any listener is added; the popup's Yes and No are
            // separate buttons that call popup.Yes and popup.No.
            popup.ShouldQuit = new UnityEvent<bool>();
            popup.ShouldQuit.AddListener(root.GetComponent<LEV_ReturnToMainMenu>().SaveBeforeLeaving);
            EditorScene.EditorButton("UnsavedYes", popup.transform, "Yes", central, popup.Yes);
            EditorScene.EditorButton("UnsavedNo", popup.transform, "No", central, popup.No);
            // Hands the popup back to the return-to-menu component so that component holds a
            // reference to it.
            root.GetComponent<LEV_ReturnToMainMenu>().unsavedContentPopup = popup;
        }

        // The save and load panel, off until the toolbar's save or load opens it.
        static void SaveLoad(LEV_LevelEditorCentral central, Transform canvas)
        {
            // One LEV_SaveLoad component serves as both mySave and myLoad; the chained assignment
            // gives both fields the same instance.
            var saveLoad = Panel("SaveLoad", canvas, false).gameObject.AddComponent<LEV_SaveLoad>();
            central.mySave = central.myLoad = saveLoad;
            saveLoad.central = central;
            saveLoad.globalBlockList = central.mySpawnManager.blockList;
            saveLoad.skybox = central.skybox;
            saveLoad.saveImage = Resources.Load<Sprite>("SaveLoad/Save");
            saveLoad.loadImage = Resources.Load<Sprite>("SaveLoad/Load");
            saveLoad.file = Resources.Load<Sprite>("SaveLoad/File");
            saveLoad.folder = Resources.Load<Sprite>("SaveLoad/Folder");
            saveLoad.superWhite = Resources.Load<Sprite>("SaveLoad/White");
            saveLoad.sortAbc = Resources.Load<Sprite>("SaveLoad/SortAbc");
            saveLoad.sortTime = Resources.Load<Sprite>("SaveLoad/SortTime");

            // Adding a Canvas gives the object a RectTransform, which is what makes the cast below
            // valid; theSaveLoadPanel and actualSavePanel point at the same panel.
            Transform panel = UI<Canvas>("SavePanel", saveLoad.transform).transform;
            panel.gameObject.SetActive(false);
            saveLoad.theSaveLoadPanel = saveLoad.actualSavePanel = (RectTransform)panel;
            saveLoad.testRect = Panel("TestRect", panel);
            saveLoad.fileName = UI<TMP_InputField>("FileName", panel);
            // onEndEdit passes the edited string to SanitizeInputField once editing ends, not on
            // each keystroke.
            saveLoad.fileName.onEndEdit.AddListener(saveLoad.SanitizeInputField);
            saveLoad.alreadyExistsText = (TextMeshProUGUI)Text("AlreadyExists", panel);
            saveLoad.URLText = (TextMeshProUGUI)Text("URL", panel);
            saveLoad.medalWarning = (TextMeshProUGUI)Text("MedalWarning", panel);

            // A local helper that makes an editor button and adds an "Icon" Image as its
            // targetImage; it captures central from the enclosing method.
            LEV_CustomButton Button(string name, Transform parent, string label, UnityAction action)
            {
                LEV_CustomButton button = EditorScene.EditorButton(name, parent, label, central, action);
                button.targetImage = UI<Image>("Icon", button.transform);
                return button;
            }
            saveLoad.upOneLevelButton = Button("UpOneLevel", panel, "Up", saveLoad.UpOneLevel);
            saveLoad.goHomeButton = Button("GoHome", panel, "Levels", saveLoad.GoHome);
            saveLoad.goAutosavesButton = Button("GoAutosaves", panel, "Autosaves", saveLoad.GoAutosaves);
            saveLoad.goBackupsButton = Button("GoBackups", panel, "Backups", saveLoad.GoBackups);
            saveLoad.sortButton = Button("Sort", panel, "Sort", saveLoad.ChangeSort);
            // sortImage is the sort button's Icon image, the same Image object as
            // sortButton.targetImage.
            saveLoad.sortImage = saveLoad.sortButton.targetImage;
            saveLoad.newFolderButton = Button("NewFolder", panel, "New folder", saveLoad.NewFolder);
            // The save/load button opens the confirmation through AreYouSure rather than saving at
            // once; its saveButtonImage is the button's own buttonImage, not the added Icon.
            saveLoad.saveButton = Button("SaveLoadFile", panel, "Save / Load", saveLoad.AreYouSure);
            saveLoad.saveButtonImage = saveLoad.saveButton.buttonImage;
            saveLoad.exitSaveMenuButton = Button("ExitSaveMenu", panel, "Back", saveLoad.ExitSaveMenu);
            // Back carries two listeners: ExitSaveMenu and UnlockInput.
            saveLoad.exitSaveMenuButton.onClick.AddListener(saveLoad.UnlockInput);
            saveLoad.explorerPanel = Panel("Explorer", panel);

            saveLoad.areYouSurePanel = Panel("AreYouSure", panel, false);
            // The Animator is added with no controller assigned here.
            saveLoad.areYouSurePanel.gameObject.AddComponent<Animator>();
            saveLoad.areYouSureSaveButton = Button("ConfirmYes", saveLoad.areYouSurePanel, "Yes", saveLoad.SaveFile);
            // Yes runs SaveFile and also hides the confirmation panel through a second listener.
            saveLoad.areYouSureSaveButton.onClick.AddListener(() => saveLoad.areYouSurePanel.gameObject.SetActive(false));
            saveLoad.areYouSureNoThanks = Button("ConfirmNo", saveLoad.areYouSurePanel, "No", saveLoad.ImEntirelyUncertain);

            saveLoad.newFolderDialogPanel = Panel("NewFolderDialog", panel, false).gameObject;
            Transform dialog = saveLoad.newFolderDialogPanel.transform;
            saveLoad.newFolderName = UI<TMP_InputField>("NewFolderName", dialog);
            saveLoad.newFolderName.onEndEdit.AddListener(saveLoad.SanitizeFolderInputField);
            saveLoad.newFolderCreateButton = Button("CreateFolder", dialog, "Create", saveLoad.NewFolderCreate);
            saveLoad.newFolderExitButton = Button("ExitNewFolder", dialog, "Back", saveLoad.ExitNewFolder);

            // The explorer's entry prefab, kept switched off out of the panel: a button with its thumbnail and name.
            Transform prefabs = Panel("FilePrefabs", saveLoad.transform, false);
            LEV_CustomButton entry = EditorScene.EditorButton("FileEntry", prefabs, "", central);
            saveLoad.filePrefab = entry.gameObject.AddComponent<LEV_FileContent>();
            saveLoad.filePrefab.button = entry;
            saveLoad.filePrefab.thumbnail = UI<Image>("Thumbnail", entry.transform);
            saveLoad.filePrefab.fileNameText = entry.transform.Find("Label").GetComponent<TextMeshProUGUI>();
        }
    }
}
