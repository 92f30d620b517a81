/*
 * Runs the garage menu: the player walks a tree of GarageFolderStructure folders eight entries per
 * page, dresses a display soapbox and character, and plays the worn horn. Start builds the
 * overview folder, dresses the display from saved progression and renders the first page; Update
 * turns keys into paging, slot presses and horn input. Pressing a slot either applies a cosmetic,
 * which saves the IDs and re-renders, or opens a subfolder and pushes a crumb that GoUp later
 * pops. RenderPage is the common refresh, and the horn state is rebuilt by ShowCosmetics or
 * SetupHorn whenever the cosmetics change.
 */
using System.Collections.Generic;
using UnityEngine;
using RoyTheunissen.FMODSyntax;
using TMPro;
using ZeepkistClient;
using ZeepkistNetworking;

public partial class v16_Garage : v16_BuildingBase
{
    /// <summary>
    /// When true, the garage is part of the main menu and hands opening and closing to StartGameUI;
    /// otherwise it hides its own camera and canvas.
    /// </summary>
    [Header("Main Menu")]
    public bool useInMainMenu;
    public StartGameUI mainMenuUIassignsAutomatically;
    public bool specialCase;

    [Header("UI")]
    public Canvas garageCanvas;
    public GenericNavigator navigator;
    public GenericButton folderUpButton;
    public GenericButton cosmeticButton1;
    public GenericButton quitButton;
    public GenericButton removeCosmeticButton;
    public TextMeshProUGUI title;
    public TextMeshProUGUI pagenum;
    /// <summary>
    /// Paging uses eight entries per page (page * 8 + slot); RenderPage and UpdateHover walk this
    /// list with that stride.
    /// </summary>
    public List<v16_3DMenuItem> menuButtons;

    [Header("Audio")]
    public FMOD_HornsIndex.HornType currentHornType;
    public FmodAudioPlayback currentHorn;
    /// <summary>
    /// Index into the horn's event array for one-shot horns, cycling from 0 to 7 on each beep.
    /// </summary>
    public int currentHornTone;
    public bool currentHornIsOneShot;
    public GenericButton hornButton;
    public bool isHorning;
    public bool previousHorn;

    [Header("Main Display Characters")]
    public SetupModelCar mainDisplayZeepkist;
    public SetupModelCharacterv16 mainDisplayCharacter;

    /// <summary>
    /// currentPage is zero-based and amountOfPages is the last valid page index, not a count; both
    /// are shown one higher.
    /// </summary>
    [Header("More UI")]
    public int currentPage;
    public int amountOfPages;
    public Camera garageCamera;
    /// <summary>
    /// overviewFolder is the root built in Start; currentFolder is the one being shown, reached
    /// through crumbs.
    /// </summary>
    public GarageFolderStructure overviewFolder;
    public GarageFolderStructure currentFolder;

    [Header("Input")]
    public InputActionScriptableObject nextPageAction;
    public InputActionScriptableObject prevPageAction;
    public InputActionScriptableObject hornAction;

    [System.Runtime.CompilerServices.MethodImpl(
        System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public new void Start()
    {
        // Canvas and navigator are taken from the children and this object at Start, replacing any
        // Inspector values.
        garageCanvas = GetComponentInChildren<Canvas>();
        navigator = GetComponent<GenericNavigator>();
        // Outside the main menu the adventure post-processing object is hidden, and during replay
        // viewing the garage closes straight away.
        if (!useInMainMenu)
        {
            FindObjectOfType<CameraPostProcEffectsAdventure>().transform.parent.
                gameObject.SetActive(false);
            if (Settings.ViewingReplay())
            {
                CloseGarage();
            }
        }
        else
        {
            mainMenuUIassignsAutomatically = GetComponent<StartGameUI>();
            // In the main menu, StartGameUI opens the garage only when the settings say it is
            // unlocked.
            if (Settings.GarageUnlocked())
            {
                mainMenuUIassignsAutomatically.Open();
            }
            else
            {
                mainMenuUIassignsAutomatically.Close();
            }
        }
        // The base Start looks up the AvonturenKaartScript and also hides the post-processing
        // object, in the main-menu case as well.
        base.Start();

        // The folder tree is rebuilt from scratch here, so navigation starts at the overview.
        overviewFolder = new GarageFolderStructure(GarageFolderStructureType.cosmetics);
        currentFolder = overviewFolder;
        // The display soapbox wears the player's saved cosmetics.
        PlayerManager.Instance.adventureCosmetics.IDsToCosmetics(
            ProgressionManager.Instance.GetAdventureCosmetics());
        // Dressing the display also sets up the horn, so UpdateHorn has a playback to use.
        ShowCosmetics(PlayerManager.Instance.adventureCosmetics);
        RenderPage();
    }

    [System.Runtime.CompilerServices.MethodImpl(
        System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public new void Update()
    {
        // Escape closes the garage only when no code is running and there is no online game
        // connection.
        if (Input.GetKeyDown(KeyCode.Escape) && !Settings.IsCodeRunning() && 
            !ZeepkistNetwork.IsConnectedToGame)
        {
            CloseGarage();
        }
        // A left or right arrow press reloads the active scene through ChangeCamera.
        if (Input.GetKeyDown(KeyCode.LeftArrow) || Input.GetKeyDown(KeyCode.RightArrow) ||
            (Rewired_UI.GetRightStickX() > 0 && Rewired_UI.GetRightStickX() <= 0))
        {
            ChangeCamera();
        }
        // Arrow paging is bounded here; other callers of NextPage and PreviousPage rely on
        // RenderPage's clamp instead.
        if (Input.GetKeyDown(KeyCode.DownArrow) && currentPage < amountOfPages)
        {
            NextPage();
        }
        if (Input.GetKeyDown(KeyCode.UpArrow) && currentPage > 0)
        {
            PreviousPage();
        }
        if (k16_RCPManager.K16_IsTaunting())
        {
            AudioManager.k16_PauseMenuSounds("FLMSX_Garage_Menu_Characters_Idle",
                false, FMOD.Studio.STOP_MODE.ALLOWFADEOUT);
        }
        else
        {
            AudioManager.k16_PauseMenuSounds("FLMSX_Garage_Menu_Characters_Idle",
                true, FMOD.Studio.STOP_MODE.ALLOWFADEOUT);
        }
        // The horn is polled before the Escape check, so it keeps responding on the frame Escape
        // is pressed.
        UpdateHorn();

        // On an Escape frame, number-key presses and the button refresh are skipped.
        if (Input.GetKeyDown(KeyCode.Escape)) { return; }

        if (Input.GetKeyDown(KeyCode.Alpha1) || Input.GetKeyDown(KeyCode.Keypad1))
        {
            PressButton1();
        }
        if (Input.GetKeyDown(KeyCode.Alpha2) || Input.GetKeyDown(KeyCode.Keypad2))
        {
            PressButton2();
        }
        if (Input.GetKeyDown(KeyCode.Alpha3) || Input.GetKeyDown(KeyCode.Keypad3))
        {
            PressButton3();
        }
        if (Input.GetKeyDown(KeyCode.Alpha4) || Input.GetKeyDown(KeyCode.Keypad4))
        {
            PressButton4();
        }
        if (Input.GetKeyDown(KeyCode.Alpha5) || Input.GetKeyDown(KeyCode.Keypad5))
        {
            PressButton5();
        }
        if (Input.GetKeyDown(KeyCode.Alpha6) || Input.GetKeyDown(KeyCode.Keypad6))
        {
            PressButton6();
        }
        if (Input.GetKeyDown(KeyCode.Alpha7) || Input.GetKeyDown(KeyCode.Keypad7))
        {
            PressButton7();
        }
        if (Input.GetKeyDown(KeyCode.Alpha8) || Input.GetKeyDown(KeyCode.Keypad8))
        {
            PressButton8();
        }
        // The up and remove buttons are refreshed every frame from the current folder.
        UpdateButtons();
    }

    [System.Runtime.CompilerServices.MethodImpl(
        System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void CloseGarage()
    {
        if (!useInMainMenu)
        {
            garageCamera.gameObject.SetActive(false);
            garageCanvas.gameObject.SetActive(false);
        }
        else
        {
            // In the main menu the garage is closed through StartGameUI, passing the garage as
            // where it came from.
            mainMenuUIassignsAutomatically.CloseGarageOrSteamRoom(
                StartGameUI.CameFrom.garage, this);
        }
    }

    [System.Runtime.CompilerServices.MethodImpl(
        System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void UpdateText()
    {
        string t = currentFolder.name + "\n";
        string folderCrumbs = "";
        // The up button is labelled with the parent folder's name, taken from the last crumb; with
        // no crumbs it gets an empty label.
        if (currentFolder.folderCrumbs.Count >= 1)
        {
            folderCrumbs = currentFolder.folderCrumbs[
                currentFolder.folderCrumbs.Count - 1].name;
        }
        folderUpButton.SetText(folderCrumbs);
        title.text = t;
        // Shown one-based: page 0 with a last page of 1 reads "1 / 2".
        pagenum.text = (currentPage + 1) + " / " + (amountOfPages + 1);
    }

    [System.Runtime.CompilerServices.MethodImpl(
        System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void SetupHorn(CosmeticsV16 cosmetics)
    {
        // Every call resets to the default horn type, then stops and drops the old playback before
        // building a new one.
        currentHornType = FMOD_HornsIndex.HornType.default1;
        if (currentHorn != null) { currentHorn.FMODUnityStyleStop(); }
        currentHorn = null;
        bool useDefaultHorn = false;

        // Equipped type 0 takes the first special horn found on the console top, then the bottom,
        // then the cupholder; if none has one, the default horn is used.
        if (Settings.GetEquippedHornType() == 0)
        {
            if (cosmetics.consolePrefab.consoleTop.hasSpecialHorn)
            {
                currentHornType = cosmetics.consolePrefab.consoleTop.specialHornType;
                currentHornIsOneShot = cosmetics.consolePrefab.consoleTop.
                    SpecialEndlessHornIsOneShot;
            }
            else if (cosmetics.consolePrefab.consoleBottom.hasSpecialHorn)
            {
                currentHornType = cosmetics.consolePrefab.consoleBottom.specialHornType;
                currentHornIsOneShot = cosmetics.consolePrefab.consoleBottom.
                    SpecialEndlessHornIsOneShot;
            }
            else if (cosmetics.consolePrefab.cupholder.hasSpecialHorn)
            {
                currentHornType = cosmetics.consolePrefab.cupholder.specialHornType;
                currentHornIsOneShot = cosmetics.consolePrefab.cupholder.
                    SpecialEndlessHornIsOneShot;
            }
            else
            {
                useDefaultHorn = true;
            }
        }
        else if (Settings.GetEquippedHornType() == 2 &&
            cosmetics.drivetrain.endlessHornCollection != null)
        {
            // Type 2 with an endless horn collection also falls back to the default; other
            // equipped types keep default1 and leave the one-shot flag as it was.
            useDefaultHorn = true;
        }
        if (useDefaultHorn)
        {
            currentHornType = FMOD_HornsIndex.HornType.default1;
            currentHornIsOneShot = cosmetics.drivetrain.
                spring.SpecialEndlessHornIsOneShot;
        }

        // One-shot horns play the event for the current tone; otherwise the first two events of
        // the horn's array are passed together.
        if (currentHornIsOneShot)
        {
            currentHorn = new FmodAudioPlayback(
                FMOD_HornsIndex.stringArraysPerHorn[(int)currentHornType][currentHornTone]);
        }
        else
        {
            currentHorn = new FmodAudioPlayback(
                FMOD_HornsIndex.stringArraysPerHorn[(int)currentHornType][0],
                FMOD_HornsIndex.stringArraysPerHorn[(int)currentHornType][1]);
        }
        isHorning = false;
    }

    [System.Runtime.CompilerServices.MethodImpl(
        System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void UpdateHorn()
    {
        // A press from the H key, the horn action or the horn button starts the horn on that
        // frame.
        if (Input.GetKeyDown(KeyCode.H) || hornAction.GetPressed() || 
            hornButton.mousePressed())
        {
            isHorning = true;
            BeepCurrentHorn();
            hornButton.SetPressed(true);
        }
        // Release is checked only while horning, so a stray release does not touch the button's
        // pressed state.
        if (isHorning && (Input.GetKeyUp(KeyCode.H) || hornAction.GetReleased() || 
            hornButton.IsMouseClick_Left_Up()))
        {
            isHorning = false;
            hornButton.SetPressed(false);
        }

        // Endless horns are held by the howlOn parameter every frame: 1 while held, 0 after
        // release.
        if (!currentHornIsOneShot)
        {
            currentHorn.SetParameter("howlOn", isHorning ? 1 : 0,
                FMODUnity.Utils.GetEnumeratorLength<FMOD_HornsIndex.HornType>() + 1);
        }
    }

    [System.Runtime.CompilerServices.MethodImpl(
        System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void BeepCurrentHorn()
    {
        if (currentHornIsOneShot)
        {
            currentHorn.FMODUnityStylePlay();

            // The tone advances after each play and wraps from 7 to 0; the parameter gets tone +
            // 1, so 1 to 8. For example, tone 7 becomes 0 and sends 1.
            currentHornTone += 1;
            if (currentHornTone >= 8)
            {
                currentHornTone = 0;
            }
            currentHorn.SetParameter("HornTone", 
                currentHornTone + 1, 8);
        }
        else
        {
            currentHorn.FMODUnityStylePlay();
        }
    }

    [System.Runtime.CompilerServices.MethodImpl(
        System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void RemoveCosmetic()
    {
        // The loop body runs at most once: when the display has any active cosmetic, the current
        // folder's slot is emptied by applying null.
        for (int i = 0; i < mainDisplayZeepkist.activeStuff.Count; i++)
        {
            ApplyCurrentCosmetic(null);
            break;
        }
    }

    [System.Runtime.CompilerServices.MethodImpl(
        System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public bool IsThisTheCurrentCosmetic(
        CosmeticItemBase item, ZeepkistNetworking.ApplyCosmeticToEnum whereToApply)
    {
        // Looks for the first active instance whose item is this one; if found, the result depends
        // only on its first allowed slot, and an item not on display gives true.
        for (int i = 0; i < mainDisplayZeepkist.activeStuff.Count; i++)
        {
            CosmeticInstance cI = mainDisplayZeepkist.activeStuff[i].cosmeticInstance;
            if (cI.cosmeticItem == item)
            {
                if (cI.whereCanThisCosmeticBeApplied[0] != whereToApply)
                {
                    return false;
                }
                break;
            }
        }
        return true;
    }

    [System.Runtime.CompilerServices.MethodImpl(
        System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public bool IsThisTheCurrentCosmeticFolder(CosmeticItemBase item, 
        ZeepkistNetworking.ApplyCosmeticToEnum whereToApply)
    {
        // Matches on the active instance's item.item and checks only the first entry of its
        // allowed slots: a match returns true, and any other first entry stops the search.
        bool breakk = false;
        for (int i = 0; i < mainDisplayZeepkist.activeStuff.Count; i++)
        {
            if (mainDisplayZeepkist.activeStuff[i].cosmeticInstance.cosmeticItem.item == item)
            {
                for (int j = 0; j < mainDisplayZeepkist.activeStuff[i].cosmeticInstance.
                    whereCanThisCosmeticBeApplied.Length; j++)
                {
                    if (mainDisplayZeepkist.activeStuff[i].cosmeticInstance.
                        whereCanThisCosmeticBeApplied[j] == whereToApply)
                    {
                        return true;
                    }
                    breakk = true;
                    break;
                }
            }
            if (breakk)
            {
                break;
            }
        }
        return false;
    }

    [System.Runtime.CompilerServices.MethodImpl(
        System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void CalculateAmountOfPages()
    {
        // Counts whole pages of eight by integer division, giving the last page index: 10 items
        // give 1, that is pages 0 and 1.
        if (currentFolder.type == GarageFolderStructureType.characterPartSelection)
        {
            amountOfPages = currentFolder.partsToShow.Count / 8;
        }
        else if (currentFolder.type == GarageFolderStructureType.cosmeticSelection)
        {
            amountOfPages = currentFolder.cosmeticsToShow.Count / 8;
        }
        else
        {
            amountOfPages = 0;
        }

        if (currentFolder.type == GarageFolderStructureType.characterPartSelection || 
            currentFolder.type == GarageFolderStructureType.cosmeticSelection)
        {
            // An exact multiple would leave an empty trailing page, so one is removed: 16 items
            // give 2, then 1; an empty folder stays at 0.
            if (currentFolder.size() % 8 == 0 && currentFolder.size() != 0)
            {
                amountOfPages--;
            }
        }
    }

    [System.Runtime.CompilerServices.MethodImpl(
        System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void NextPage()
    {
        // There is no bound check here; RenderPage clamps the page into range.
        currentPage++;
        RenderPage();
    }

    [System.Runtime.CompilerServices.MethodImpl(
        System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void PreviousPage()
    {
        currentPage--;
        RenderPage();
    }

    [System.Runtime.CompilerServices.MethodImpl(
        System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void ChangeCamera()
    {
        // Reloads the active scene by name, which resets everything in it.
        UnityEngine.SceneManagement.SceneManager.LoadScene(
            UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
    }

    [System.Runtime.CompilerServices.MethodImpl(
        System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void ChangeMainZeepkistDisplay()
    {
        garageCamera.GetComponent<CharacterPopInControl>().k16_ForcePopInOut();
    }

    [System.Runtime.CompilerServices.MethodImpl(
        System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void GoUp()
    {
        // Going up restores the parent from the last crumb, along with the entry index pressed
        // there, so the hover returns to it; the page is not reset, and RenderPage clamps it.
        if (currentFolder.folderCrumbs.Count > 0)
        {
            int indexUp = currentFolder.folderCrumbs[
                currentFolder.folderCrumbs.Count - 1].index;
            currentFolder = currentFolder.folderCrumbs[
                currentFolder.folderCrumbs.Count - 1].folder;
            currentFolder.index = indexUp;
        }
        else
        {
            // Without crumbs, the overview is shown.
            currentFolder = overviewFolder;
        }
        RenderPage();
    }

    [System.Runtime.CompilerServices.MethodImpl(
        System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void PressButton1()
    {
        // Each numbered wrapper presses one slot, 0 to 7, then refreshes the hover.
        PressButton(0);
        UpdateHover();
    }

    [System.Runtime.CompilerServices.MethodImpl(
        System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void PressButton2()
    {
        PressButton(1);
        UpdateHover();
    }

    [System.Runtime.CompilerServices.MethodImpl(
        System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void PressButton3()
    {
        PressButton(2);
        UpdateHover();
    }

    [System.Runtime.CompilerServices.MethodImpl(
        System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void PressButton4()
    {
        PressButton(3);
        UpdateHover();
    }

    [System.Runtime.CompilerServices.MethodImpl(
        System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void PressButton5()
    {
        PressButton(4);
        UpdateHover();
    }

    [System.Runtime.CompilerServices.MethodImpl(
        System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void PressButton6()
    {
        PressButton(5);
        UpdateHover();
    }

    [System.Runtime.CompilerServices.MethodImpl(
        System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void PressButton7()
    {
        PressButton(6);
        UpdateHover();
    }

    [System.Runtime.CompilerServices.MethodImpl(
        System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void PressButton8()
    {
        PressButton(7);
        UpdateHover();
    }

    /// <summary>
    /// Removes the garage building from the world.
    /// </summary>
    public void DestroyBecauseISaidSo()
    {
        Destroy(gameObject);
    }

    /// <summary>
    /// Presses the entry in a slot of the page: a cosmetic is worn, a subfolder opens, and a
    /// character part opens the folder's cosmetics to wear on that part.
    /// </summary>
    public void PressButton(int slot)
    {
        // Maps slot to entry: page 1, slot 2 gives index 10; an index past the folder's size does
        // nothing.
        int index = currentPage * 8 + slot;
        if (index >= currentFolder.size())
        {
            return;
        }
        // UpdateHover compares against this stored index.
        currentFolder.index = index;
        if (currentFolder.type == GarageFolderStructureType.cosmeticSelection)
        {
            ApplyCurrentCosmetic(currentFolder.cosmeticsToShow[index]);
            return;
        }
        GarageFolderStructure folder;
        if (currentFolder.type == GarageFolderStructureType.characterPartSelection)
        {
            // Every part in a part-selection folder opens the same single subfolder, retargeted to
            // the chosen part.
            folder = currentFolder.subfolders[0];
            folder.whereToApplyCosmetics = currentFolder.partsToShow[index];
        }
        else
        {
            folder = currentFolder.subfolders[index];
        }
        // The opened folder's crumbs are rebuilt as the current trail plus this folder, so GoUp
        // can retrace them even when the folder object is reused.
        folder.folderCrumbs.Clear();
        folder.folderCrumbs.AddRange(currentFolder.folderCrumbs);
        folder.folderCrumbs.Add(new GarageFolderStructure.FolderCrumb
        {
            name = currentFolder.name,
            index = index,
            folder = currentFolder
        });
        currentFolder = folder;
        // A newly opened folder starts on its first page.
        currentPage = 0;
        RenderPage();
    }

    /// <summary>
    /// Hovers the menu button of the chosen entry when it is on this page, and no other.
    /// </summary>
    public void UpdateHover()
    {
        for (int i = 0; i < menuButtons.Count; i++)
        {
            // Compares the button's global index with the folder's chosen index: on page 1, button
            // 2 hovers when the index is 10.
            if (currentPage * 8 + i == currentFolder.index)
            {
                menuButtons[i].HoverTrue();
            }
            else
            {
                menuButtons[i].HoverFalse();
            }
        }
    }

    /// <summary>
    /// Shows the current folder's entries of the current page on the menu buttons; buttons past
    /// the last entry are hidden.
    /// </summary>
    public void RenderPage()
    {
        // The page count is recalculated first, so the clamp uses the current folder's size.
        CalculateAmountOfPages();
        currentPage = Mathf.Clamp(currentPage, 0, amountOfPages);
        for (int i = 0; i < menuButtons.Count; i++)
        {
            v16_3DMenuItem menuItem = menuButtons[i];
            int index = currentPage * 8 + i;
            // Buttons are cleared before reuse, so nothing from the previous page stays on a
            // hidden or repurposed button.
            menuItem.Clear();
            bool shown = index < currentFolder.size();
            menuItem.gameObject.SetActive(shown);
            if (!shown)
            {
                continue;
            }
            if (menuItem.folderIcon != null)
            {
                // The folder icon shows only when the folder is of the cosmetics type, as the
                // overview is.
                menuItem.folderIcon.SetActive(currentFolder.type == GarageFolderStructureType.cosmetics);
            }
            // Defaults for every shown button: enabled, with the current-item marker hidden.
            menuItem.currentCosmeticIsCurrent.gameObject.SetActive(false);
            menuItem.button.SetDisabled(false);
            if (currentFolder.type == GarageFolderStructureType.cosmeticSelection)
            {
                // A locked item shows as a disabled button.
                CosmeticItemBase item = currentFolder.cosmeticsToShow[index];
                // The locked state is checked against the logged-in Steam user's ID on every
                // render.
                menuItem.button.SetDisabled(!item.IsUnlocked(SteamUserHandler.LoggedInUser().SteamId));
                if (menuItem.debugText != null)
                {
                    menuItem.debugText.text = item.itemName;
                }
                // The third argument tells the button whether this item is on the display in the
                // folder's slot.
                menuItem.SetupCosmetic(item, index,
                    IsThisTheCurrentCosmeticFolder(item, currentFolder.whereToApplyCosmetics), true);
            }
            else if (menuItem.debugText != null)
            {
                // Debug text names the part in part folders and the subfolder in others.
                menuItem.debugText.text =
                    (currentFolder.type == GarageFolderStructureType.characterPartSelection) ?
                    currentFolder.partsToShow[index].ToString() : currentFolder.subfolders[index].name;
            }
        }
        // The title and hover are refreshed after the buttons, using the clamped page.
        UpdateText();
        UpdateHover();
    }

    /// <summary>
    /// The up button shows below the overview; the remove button shows in cosmetic folders that
    /// offer it.
    /// </summary>
    public void UpdateButtons()
    {
        folderUpButton.gameObject.SetActive(currentFolder != overviewFolder);
        removeCosmeticButton.gameObject.SetActive(
            currentFolder.type == GarageFolderStructureType.cosmeticSelection &&
            currentFolder.includeRemoveCosmeticsButton);
    }

    /// <summary>
    /// Wears an unlocked item in the current folder's slot of the player's cosmetics, saves their
    /// IDs and shows them; a locked item is not worn. Null empties the slot.
    /// </summary>
    public void ApplyCurrentCosmetic(CosmeticItemBase item)
    {
        // Locked items return before anything changes, so nothing is saved or redrawn.
        if (item != null && !item.IsUnlocked(SteamUserHandler.LoggedInUser().SteamId))
        {
            return;
        }
        CosmeticsV16 cosmetics = PlayerManager.Instance.adventureCosmetics;
        cosmetics.SetCosmeticByApply(currentFolder.whereToApplyCosmetics, item);
        // The IDs are saved right after each change, so saved progression matches the display.
        ProgressionManager.Instance.SaveAdventureCosmetics(cosmetics.GetIDs());
        ShowCosmetics(cosmetics);
        // Re-rendering refreshes the locked states and the current-item markers.
        RenderPage();
    }

    /// <summary>
    /// Dresses the display soapbox and character in the cosmetics; their horn becomes the horn to
    /// play, or without one the horn SetupHorn picks.
    /// </summary>
    public void ShowCosmetics(CosmeticsV16 cosmetics)
    {
        // The display soapbox is set up with all three flags false.
        mainDisplayZeepkist.DoCarSetup(cosmetics, false, false, false);
        mainDisplayCharacter.DoCharacterSetup(cosmetics);
        Object_Horn horn = cosmetics.horn;
        // Without a horn cosmetic, SetupHorn picks the horn from the console parts or falls back
        // to the default.
        if (horn == null)
        {
            SetupHorn(cosmetics);
            return;
        }
        // The old playback is stopped before it is replaced, so two horns don't overlap.
        if (currentHorn != null) { currentHorn.FMODUnityStyleStop(); }
        currentHornType = horn.hornType;
        currentHornTone = horn.tone;
        currentHornIsOneShot = horn.currentHornIsOneShot;
        string[] events = FMOD_HornsIndex.stringArraysPerHorn[(int)currentHornType];
        // Makes the same choice as SetupHorn: one event chosen by tone for one-shot horns, or the
        // first two events otherwise.
        currentHorn = currentHornIsOneShot ? new FmodAudioPlayback(events[currentHornTone]) :
            new FmodAudioPlayback(events[0], events[1]);
    }
}
