/*
 * Edits, shows, saves and loads the lobby's level playlist. thePlaylist holds the levels in play
 * order, and each carries a theIndex that the move operations swap along with the levels, so every
 * position keeps its value. currentPlayListIndex and nextPlayListIndex point into that list, and
 * LevelTracker.unplayedLevelIDs holds the theIndex values still to be played. Row clicks arrive
 * through RebuildPlaylist, which edits the list only when not connected and redraws one page of
 * rows in RefreshPlaylist. Changes meant for the lobby go out as requests filled through
 * CallThingyOnSync, and OnLobbyRequestUpdate takes the returned levels and indices back and
 * redraws. Saved playlists are JSON files written to two folders, and the loader pages through the
 * backup folder.
 */
using System.IO;
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Newtonsoft.Json;
using Steamworks;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using ZeepkistClient;
using UnityEngine.Events;
using UnityEngine.Networking;
using ZeepkistNetworking;

public class PlaylistMenu : BaseUI
{
    /// <summary>
    /// refresh only redraws. trash, moveUp, moveDown and playNext change thePlaylist first, and of
    /// these only playNext redraws afterwards.
    /// </summary>
    public enum RebuildPlaylistOptions
    {
        refresh,
        trash,
        moveUp,
        moveDown,
        playNext
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void Awake()
    {
        base.Awake();
        // Relative paths, so they resolve against the process's working directory.
        playlistDir = new DirectoryInfo("ZeepkistClient/Playlists");
        backup = new DirectoryInfo("ZeepkistClient/PlaylistBackup");

        // Points at itself; player rows reach this menu's Filter through this field.
        theUserPlaylist = this;
        ZeepkistNetwork.LobbyGamestateChanged += OnLobbyGamestateChanged;
        ZeepkistNetwork.LobbyPlaylistChanged += OnLobbyPlaylistChanged;

        // Fills the loader buttons from disk at start, before the menu is ever opened.
        RefreshPlaylistLoader();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Update()
    {
        // Runs every frame but only acts on a non-empty list whose first entry is null, and then
        // redraws on each such frame.
        if (thePlaylist.Count <= 0)
        {
            return;
        }
        if (thePlaylist[0] != null)
        {
            return;
        }
        //there's a playlist, but it's got 0 levels for some reason. refresh it.
        RefreshPlaylist();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void OnOpen()
    {
        // Opening recomputes the pages and redraws the list, re-enables add and accept, refreshes
        // the round length and the random sprite, then asks the lobby for a reshuffle.
        RecalculateMaxPlaylistPage();
        RebuildPlaylist(RebuildPlaylistOptions.refresh, -1);
        addNewLevelButton.ResetFade();
        acceptCurrentPlaylist.ResetFade();

        DrawRoundLenghtAndRandom();
        // Sends a shuffle request on every open, even when random is off.
        ResetShuffle();

        double get_round_length = GetRoundLength();
        // Shows the cached roundLength that DrawRoundLenghtAndRandom just refreshed. The format
        // has only minutes and seconds, so 90 s shows as 01:30.
        roundLengthIndicator.text = TimeSpan.FromSeconds(get_round_length).ToString("mm':'ss");

        RebuildPlayedUnplayed();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void OnClose()
    {
        // Closing fades the load, save and reset-shuffle buttons with a duration of 4.
        HostControlsMenu.FadeOutButtonLocal(loadplaylistButton, 4f);
        HostControlsMenu.FadeOutButtonLocal(saveplaylistButton, 4f);
        HostControlsMenu.FadeOutButtonLocal(resetShuffleButton, 4f);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void OnDestroy()
    {
        // Balances the two subscriptions made in Awake.
        ZeepkistNetwork.LobbyGamestateChanged -= OnLobbyGamestateChanged;
        ZeepkistNetwork.LobbyPlaylistChanged -= OnLobbyPlaylistChanged;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnLobbyGamestateChanged()
    {
        // The returned value is dropped here, and the label below shows the cached roundLength.
        ZeepkistNetwork.LobbyGamestate.gameMode.GetRoundLengthSeconds(); //need to ask server for round length once again
        double get_round_length = GetRoundLength();
        roundLengthIndicator.text = TimeSpan.FromSeconds(get_round_length).ToString("mm':'ss");
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnLobbyPlaylistChanged()
    {
        // Any lobby playlist change takes the refresh path and re-enables the add and accept
        // buttons.
        RecalculateMaxPlaylistPage();
        RebuildPlaylist(RebuildPlaylistOptions.refresh, -1);
        addNewLevelButton.ResetFade();
        acceptCurrentPlaylist.ResetFade();
    }

    /// <summary>
    /// Moves the target into the next slot, then rebuilds the unplayed list with every level except
    /// the target, by the indices that the move gave them.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SkipToThisOne(OnlineZeeplevel skipToLevel)
    {
        //OK, do a bunch of fancy stuff here.
        RebuildPlaylist(RebuildPlaylistOptions.playNext, skipToLevel.theIndex);
        // The shared list is emptied in place, so every holder of LevelTracker.unplayedLevelIDs
        // sees the change.
        GetListOfUnplayedIndices().Clear();
        for (int i = 0; i < thePlaylist.Count; i++)
        {
            if (thePlaylist[i].theIndex == skipToLevel.theIndex)
            {
                continue;
            }

            GetListOfUnplayedIndices().Add(thePlaylist[i].theIndex);
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void UltraQuit(bool closeall = false)
    {
        //do we need to cancel the playlist because a new one kinda loaded in?

        GenericSelectLevelUI.GenericButton_CancelLevelSelect();

        // Hides this menu, then the start and host-controls menus, the escape menu, every options
        // menu and the host settings.
        SetVisibility(state: false);
        loadingUI.navigationScript.ResetUi(); //VERY IMPORTANT STEP HERE
        lobbySettingsMenuScript.startMenuScript.CloseStartMenu();
        playerManagerLocal.hostControlsMenu.SetVisibility(state: false);
        playerManagerLocal.escapeMenuScript.SetVisibility(state: false);

        for (int i = 0; i < optionsMenuStack.Count; i++)
        {
            optionsMenuStack[i].SetVisibility(state: false);
        }

        hostSettingsUserInterface.SetVisibility(state: false);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void CancelLoadingPlaylist()
    {
        playlistLoaderGOBACK.ResetFade(); // Make sure this can be interacted with :)

        // Swaps back from the loader panel to the playlist panel.
        thePlaylist_loader.SetActive(false);
        thePlaylist_holder.SetActive(true);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void AcceptPlaylist()
    {
        // Sends the current list with the present current and next indices, then raises
        // acceptPlayListEvent for its listeners.
        SendLobbyPlaylistToServer(currentPlayListIndex, nextPlayListIndex);
        acceptPlayListEvent.Invoke();
        if (random)
        {
            // With random on, accepting also asks the lobby for a new shuffle.
            ResetShuffle(); 
        }
        // Add and accept stay faded until OnLobbyPlaylistChanged or another path resets them.
        addNewLevelButton.FadeOut(4f);
        acceptCurrentPlaylist.FadeOut(4f);
        playlistMenuButton2.UnpressButton();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void GoFromHomeToAddLevelMenu()
    {
        // UltraQuit also hides this menu, so only the level picker is left visible.
        UltraQuit();
        GenericSelectLevelUI.SetVisibility(state: true);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void CancelLevelSelect()
    {
        GenericSelectLevelUI.SetVisibility(state: false);
        SetVisibility(state: true);
        addNewLevelButton.ResetFade();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SelectedALevel(LevelScriptableObject newZeeplevel)
    {
        //New level is scrobbled in, but this creates IDENTICAL duplicate in both lists. 
        OnlineZeeplevel dilliCanEat_Glizzyboi = new OnlineZeeplevel(999, newZeeplevel.levelName, newZeeplevel.LevelUID, "");
        // Appended locally only; the lobby gets it when AcceptPlaylist sends the list.
        thePlaylist.Add(dilliCanEat_Glizzyboi);


        CancelLevelSelect();
        acceptCurrentPlaylist.ResetFade();
        playlistMenuButton2.UnpressButton();

        // A new level can add a page, and the current page is clamped to the last one.
        RecalculateMaxPlaylistPage();
        if (this.currentPlaylistPage >= this.maxPlaylistPage)
        {
            this.currentPlaylistPage = this.maxPlaylistPage;
        }
        this.RebuildPlayedUnplayed(); // This makes sure it knows there's actually new levels. DO IT!
        this.RebuildPlaylist(RebuildPlaylistOptions.refresh, -1);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public string CleanInput(string strong)
    {
        // Splitting on every invalid file-name character and joining the pieces removes those
        // characters; for example, "my/list" becomes "mylist". Dropping empty pieces does not
        // change the join.
        return string.Concat(strong.Split(Path.GetInvalidFileNameChars(), StringSplitOptions.RemoveEmptyEntries));
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SanitizePlaylistName()
    {
        string variableName_playlistName = CleanInput(this.playlistNameInputfield.text);
        if (variableName_playlistName.Length == 0)
        {
            // An input with nothing left after cleaning gets this placeholder instead.
            variableName_playlistName = "Need playlist name";
        }
        this.playlistNameInputfield.text = variableName_playlistName;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SavePlaylist()
    {
        Debug.Log("Saving playlist..");
        // Both folders are created on demand. The same JSON goes to each, and the loader reads
        // only the backup folder.
        var ownDirectory = new DirectoryInfo("ZeepkistClient/Playlists");
        if (ownDirectory.Exists == false)
        {
            ownDirectory.Create();
        }
        var backupDirectory = new DirectoryInfo("ZeepkistClient/PlaylistBackup");
        if (backupDirectory.Exists == false)
        {
            backupDirectory.Create();
        }

        int i = 0;
        PlaylistSaveJSON save = new PlaylistSaveJSON();
        // One entry per level, filled in list order by the counter i.
        save.playlist = new PlaylistListLevelJSON[thePlaylist.Count];
        save.steamid = SteamClient.SteamId.Value;
        save.steam_name = SteamClient.Name;
        // The loader accepts only files with version 1.
        save.version = 1;
        foreach (OnlineZeeplevel jajaja in thePlaylist)
        {
            PlaylistListLevelJSON booboo = new PlaylistListLevelJSON();
            booboo.name = jajaja.name;
            booboo.id = jajaja.levelID;
            // The fallback file name joins the level name and ID with an underscore; name Hill and
            // ID 42 give Hill_42.zeeplevel.
            string fileName = jajaja.name + "_" + jajaja.levelID + ".zeeplevel";
            // The level's own file as the level manager loaded it, else name_levelID.zeeplevel under
            // the local levels folder.
            var ids = LevelManager.Instance.TryGetLevel(jajaja.levelID, out var known) && known.systemFileInfo != null
                ? known.systemFileInfo.FullName
                : Path.Combine(Application.persistentDataPath + "/UGC/levels", fileName);
            if (File.Exists(ids))
            {
                // The whole level file is stored in the JSON as base64.
                booboo.base64 = Convert.ToBase64String(File.ReadAllBytes(ids));
            }
            else
            {
                //try to get online
                string get_from_url = "";
                get_from_url += "https://levels.example/api/level/";
                get_from_url += jajaja.levelID + "?download=true";

                using (UnityWebRequest www = UnityWebRequest.Get(get_from_url))
                {
                    // The empty loop below spins until the request completes, so saving waits on
                    // each download in turn.
                    www.SendWebRequest();
                    while (!www.isDone) ;
                    // Only a successful download is kept; after a failure or an error page the
                    // level is saved without its data.
                    byte[] results = www.downloadHandler.data;
                    if (www.result == UnityWebRequest.Result.Success)
                    {
                        booboo.base64 = Convert.ToBase64String(results);
                    }
                }
            }

            save.playlist[i] = booboo;
            i++;
        }
        if (playlistNameInputfield.text.Length == 0)
        {
            // An empty name becomes "Unnamed Playlist" in the field itself, and the field text is
            // used as the file name as it stands.
            playlistNameInputfield.text = "Unnamed Playlist";
        }
        save.name = playlistNameInputfield.text;
        save.amountOfLevels = thePlaylist.Count;
        // The file name is the field text plus .json; WriteAllText replaces an existing file of
        // that name.
        string path = ownDirectory.FullName + "/" + (string)this.playlistNameInputfield.text + ".json";
        File.WriteAllText(path, JsonConvert.SerializeObject(save));

        string path2 = backupDirectory.FullName + "/" + (string)this.playlistNameInputfield.text + ".json";
        File.WriteAllText(path2, JsonConvert.SerializeObject(save));
        Debug.Log("Saved!");
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public PlaylistSaveJSON loadPlaylistJSON(string url)
    {
        Debug.Log("Attempting to load playlist from: " + url);
        // A missing file gives an empty PlaylistSaveJSON rather than null, and the back button is
        // made usable again.
        if (File.Exists(url) == false)
        {
            Debug.LogError("Can't find playlist url");
            playlistLoaderGOBACK.ResetFade(); // Make sure this can be interacted with :)
            return new PlaylistSaveJSON();
        }

        string jsonmalone = File.ReadAllText(url);

        try
        {
            Debug.Log(jsonmalone);
            // JsonConvert returns null for JSON null text, which the callers' null checks cover;
            // parse errors are logged and give an empty object.
            return JsonConvert.DeserializeObject<PlaylistSaveJSON>(jsonmalone);
        }
        catch(Exception e)
        {
            Debug.LogException(e);
            return new PlaylistSaveJSON();
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void RefreshPlaylistLoader()
    {
        // Always starts on page 0, so the earlier loader page is lost.
        currentLoaderPage = 0;
        maxLoaderPage = 0;
        for (int i = 0; i < loadPlaylistButtons.Count; i++)
        {
            // Every button is faded first, and only buttons that receive a file are reset below.
            loadPlaylistButtons[i].theButton.FadeOut(-1000f);
        }
        for (int k = 0; k < loadPlaylistButtons.Count; k++)
        {
            loadPlaylistButtons[k].playlistLevelCount.text = "0";
        }
        var ownDirectory = new DirectoryInfo("ZeepkistClient/PlaylistBackup");
        if (ownDirectory.Exists == false)
        {
            ownDirectory.Create();
        }
        // GetFiles does not promise any order, so the button order follows whatever it returns.
        FileInfo[] files = ownDirectory.GetFiles("*.json"); // Get all files with json

        for (int i = 0; i < files.Length; i++)
        {
            // File i goes to button i modulo the button count, so with 5 buttons file 5 lands on
            // button 0 again and that button shows the later file's text.
            int whichbutton = i % loadPlaylistButtons.Count;

            loadPlaylistButtons[whichbutton].theButton.ResetFade();

            PlaylistSaveJSON valid_or_not = loadPlaylistJSON(ownDirectory.ToString() + Path.DirectorySeparatorChar + files[i].Name);
            // Null and wrong-version files both show as invalid, with an empty path and a count of
            // 0.
            if (valid_or_not == null)
            {
                loadPlaylistButtons[whichbutton].playlistName.text = "Invalid Playlist";
                loadPlaylistButtons[whichbutton].playlistLevelCount.text = "0";
                loadPlaylistButtons[whichbutton].playlistURL = "";
            }
            else if (valid_or_not.version != 1)
            {
                loadPlaylistButtons[whichbutton].playlistName.text = "Invalid Playlist";
                loadPlaylistButtons[whichbutton].playlistLevelCount.text = "0";
                loadPlaylistButtons[whichbutton].playlistURL = "";
            }
            else
            {
                loadPlaylistButtons[whichbutton].playlistName.text = Path.GetFileNameWithoutExtension(files[i].ToString());
                loadPlaylistButtons[whichbutton].playlistLevelCount.text = valid_or_not.playlist.Length.ToString();
                string themfinder = ownDirectory.ToString() + Path.DirectorySeparatorChar + files[i].Name;
                if (themfinder.Length == 0) {
                    loadPlaylistButtons[whichbutton].playlistURL = "";
                    loadPlaylistButtons[whichbutton].playlistName.text = "Empty Playlist";
                } else {
                    loadPlaylistButtons[whichbutton].playlistURL = themfinder;
                }
            }
            // Recomputed on each pass, so the last file decides it as ceil(i / buttons); 6 files
            // on 5 buttons end at i = 5, which gives 1 and the label 1/2.
            maxLoaderPage = Mathf.CeilToInt((float)i * (1f / (float)loadPlaylistButtons.Count));
        }
        playlistLoaderPageLabel.text = (currentLoaderPage + 1).ToString() + "/" + (maxLoaderPage + 1).ToString();
    }


    [MethodImpl(MethodImplOptions.NoInlining)]
    public void ToggleRandom()
    {
        // Flipped locally first; the request carries the new flag plus the current and next
        // indices.
        random = !random;

        CallThingyOnSync(delegate (OnlineZeeplevelRequest zeeplevelRequest)
        {
            zeeplevelRequest.IsRandom = this.random; // Send to lobby that random is on/off
            zeeplevelRequest.CurrentLevelIndex = this.currentPlayListIndex;
            zeeplevelRequest.NextLevelIndex = this.nextPlayListIndex;
            zeeplevelRequest.Send(new ZeepkistNetworkRequest.LobbyRequestReceiver(OnLobbyRequestUpdate));
        });

        DrawRoundLenghtAndRandom();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public double GetRoundLength()
    {
        return roundLength;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void AddPlusRoundTime()
    {
        CallThingyOnSync(delegate (ZeepkistNetworkRequest zeepkistNetworkRequest)
        {
            ZeepkistNetworkGamemode GAMEMODE = ZeepkistNetwork.LobbyGamestate.gameMode;
            // Adds 15 seconds, capped at 99 * 60 = 5940 seconds; for example, 5935 becomes 5940.
            GAMEMODE.DurationSeconds = Math.Min(99 * 60, GAMEMODE.DurationSeconds + 15);
            GAMEMODE.DurationSeconds = TimeSpan.FromSeconds(GAMEMODE.DurationSeconds).TotalSeconds; //To fix it up, get TotalSeconds here
            GAMEMODE.GetRoundLengthSeconds(); //Because round length was updated, need to ask server for round length once again here
            zeepkistNetworkRequest.Send(new ZeepkistNetworkRequest.LobbyRequestReceiver(OnLobbyRequestUpdate));
        });

        double get_round_length = GetRoundLength();
        // The label shows the cached roundLength, which this method does not update.
        roundLengthIndicator.text = TimeSpan.FromSeconds(get_round_length).ToString("mm':'ss");
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void AddMinusRoundTime()
    {
        CallThingyOnSync(delegate (ZeepkistNetworkRequest zeepkistNetworkRequest)
        {
            ZeepkistNetworkGamemode GAMEMODE = ZeepkistNetwork.LobbyGamestate.gameMode;
            // Takes off 15 seconds with a floor of 15; for example, 20 becomes 15, not 5.
            GAMEMODE.DurationSeconds = Math.Max(15, GAMEMODE.DurationSeconds - 15);
            GAMEMODE.DurationSeconds = TimeSpan.FromSeconds(GAMEMODE.DurationSeconds).TotalSeconds; //To fix it up, get TotalSeconds here
            GAMEMODE.GetRoundLengthSeconds(); //Because round length was updated, need to ask server for round length once again!
            zeepkistNetworkRequest.Send(new ZeepkistNetworkRequest.LobbyRequestReceiver(OnLobbyRequestUpdate));
        });

        double get_round_length = GetRoundLength();
        roundLengthIndicator.text = TimeSpan.FromSeconds(get_round_length).ToString("mm':'ss");
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void GoFromHomeToLoadPlaylistMenu()
    {
        // Reloads the file list, which resets the loader to page 0, before the loader panel is
        // shown.
        RefreshPlaylistLoader();
        UltraQuit();
        thePlaylist_loader.SetActive(true);
        thePlaylist_holder.SetActive(false);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void GoFromLoadPlaylistMenuToHome()
    {
        // Going back also reloads the loader, so it reopens on page 0.
        RefreshPlaylistLoader();
        UltraQuit();
        thePlaylist_loader.SetActive(false);
        thePlaylist_holder.SetActive(true);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void LoadThisPlaylist(string url, string filename)
    {
        // The back button is faded while loading. loadPlaylistJSON resets it only for a missing
        // file, and CancelLoadingPlaylist resets it as well.
        playlistLoaderGOBACK.FadeOut(4f);

        Debug.Log("Loading playlist from " + url + " for " + (filename));
        var jsonz = loadPlaylistJSON(url);

        Debug.Log("Playlist is " + jsonz.playlist.Length.ToString() + " levels long");

        OnlineZeeplevel[] onlineZeeplevels = new OnlineZeeplevel[jsonz.playlist.Length];

        for (int i = 0; i < jsonz.playlist.Length; i++)
        {
            // Each level gets its position i as the first argument, in file order.
            OnlineZeeplevel loadedLevel = new OnlineZeeplevel(i, jsonz.playlist[i].name, jsonz.playlist[i].id, jsonz.playlist[i].base64);
            onlineZeeplevels[i] = loadedLevel;
        }

        //OK, now we do some checks.. for each item in thePlaylist, we need a corresponding file.
        thePlaylist_loader.SetActive(false);
        thePlaylist_holder.SetActive(true);

        // The field takes the file name as passed, including the .json suffix added by
        // LoadPlaylistItem.
        this.playlistNameInputfield.text = (string)filename;

        List<OnlineZeeplevel> stupidJunk = new List<OnlineZeeplevel>(onlineZeeplevels);

        // The loaded levels replace the lobby's list while the present current and next indices
        // are kept.
        CallThingyOnSync(delegate (OnlineZeeplevelRequest zeeplevelRequest)
        {
            zeeplevelRequest.SetLevels(
                zeeplevels: stupidJunk,
                currentIndex: this.currentPlayListIndex,
                nextIndex: this.nextPlayListIndex
            );
            zeeplevelRequest.Send(new ZeepkistNetworkRequest.LobbyRequestReceiver(OnLobbyRequestUpdate));
        });
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void RebuildPlayedUnplayed()
    {
        /*
         * We will store 2 lists:
         * List A: Levels skipped. They are shifted to the end of the playlist
         * List B: Levels not played.
         */
        if (ZeepkistNetwork.IsConnected)
        {
            // While connected, this method does nothing.
            return;
        }
        Debug.Log("Herez ma shit " + thePlaylist.Count);
        int nextPlayListIndex = this.nextPlayListIndex;
        // Copies next and then resets it to -1, so a second call in a row starts from the first
        // level.
        this.nextPlayListIndex = -1;
        
        // Unplayed becomes the list rotated to start at the old next position: 5 levels with next
        // 2 give the theIndex values at positions 2, 3, 4, 0 and 1.
        GetListOfUnplayedIndices().Clear();
        
        // An old next index of -1 starts from the first level.
        for (int i = Math.Max(nextPlayListIndex, 0); i < thePlaylist.Count; i++)
        {
            GetListOfUnplayedIndices().Add(thePlaylist[i].theIndex);
        }
        
        // Wraps around, so the positions before the old next come last.
        for (int i = 0; i < nextPlayListIndex; i++)
        {
            GetListOfUnplayedIndices().Add(thePlaylist[i].theIndex);
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SendLobbyPlaylistToServer(int currentIndex, int nextIndex)
    {
        // The indices sent are the arguments, not the fields.
        CallThingyOnSync(delegate (OnlineZeeplevelRequest zeeplevelRequest)
        {
            zeeplevelRequest.SetLevels(
                zeeplevels: thePlaylist,
                currentIndex: currentIndex,
                nextIndex: nextIndex
            );
            zeeplevelRequest.Send(new ZeepkistNetworkRequest.LobbyRequestReceiver(OnLobbyRequestUpdate));
        });
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void NextLoaderPage()
    {
        // Stops at the last page, as computed by RefreshPlaylistLoader.
        if (currentLoaderPage >= maxLoaderPage)
        {
            return;
        }

        loadPlaylistPageUp.UnpressButton();

        currentLoaderPage += 1;
        playlistLoaderPageLabel.text = (currentLoaderPage + 1).ToString() + "/" + (maxLoaderPage + 1).ToString();

        for (int i = 0; i < loadPlaylistButtons.Count; i++)
        {
            loadPlaylistButtons[i].theButton.FadeOut(-1000f);
        }
        for (int k = 0; k < loadPlaylistButtons.Count; k++)
        {
            loadPlaylistButtons[k].playlistLevelCount.text = "0";
        }

        var ownDirectory = new DirectoryInfo("ZeepkistClient/PlaylistBackup");
        if (ownDirectory.Exists == false)
        {
            ownDirectory.Create();
        }
        FileInfo[] files = ownDirectory.GetFiles("*.json"); // Get all files with json

        for (int i = 0; i < loadPlaylistButtons.Count; i++)
        {
            // Page offset: with 5 buttons, page 1 covers files 5 to 9.
            int actual_index = i + (currentLoaderPage * loadPlaylistButtons.Count);
            // Buttons past the last file keep their earlier name text but stay faded with a count
            // of 0.
            if (actual_index >= files.Length)
            {
                Debug.Log("Breaking, because" + i.ToString() + actual_index.ToString() + files.Length.ToString() + currentLoaderPage.ToString());
                break;
            }

            loadPlaylistButtons[i].theButton.ResetFade();

            PlaylistSaveJSON valid_or_not = loadPlaylistJSON(ownDirectory.ToString() + Path.DirectorySeparatorChar + files[actual_index].Name);
            if (valid_or_not == null)
            {
                loadPlaylistButtons[i].playlistName.text = "Invalid Playlist";
                loadPlaylistButtons[i].playlistLevelCount.text = "0";
                loadPlaylistButtons[i].playlistURL = "";
            }
            else if (valid_or_not.version != 1)
            {
                loadPlaylistButtons[i].playlistName.text = "Invalid Playlist";
                loadPlaylistButtons[i].playlistLevelCount.text = "0";
                loadPlaylistButtons[i].playlistURL = "";
            }
            else
            {
                loadPlaylistButtons[i].playlistName.text = Path.GetFileNameWithoutExtension(files[actual_index].ToString());
                loadPlaylistButtons[i].playlistLevelCount.text = valid_or_not.playlist.Length.ToString();
                string themfinder = ownDirectory.ToString() + Path.DirectorySeparatorChar + files[actual_index].Name;
                if (themfinder.Length == 0) {
                    loadPlaylistButtons[i].playlistURL = "";
                } else { 
                    loadPlaylistButtons[i].playlistURL = themfinder;
                }
            }
        }
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void PreviousLoaderPage()
    {
        // Mirrors NextLoaderPage one page back; it also labels an empty path as Empty Playlist.
        if (currentLoaderPage <= 0)
        {
            return;
        }

        loadPlaylistPageDown.UnpressButton();

        currentLoaderPage -= 1;
        playlistLoaderPageLabel.text = (currentLoaderPage + 1).ToString() + "/" + (maxLoaderPage + 1).ToString();

        for (int i = 0; i < loadPlaylistButtons.Count; i++)
        {
            loadPlaylistButtons[i].theButton.FadeOut(-1000f);
        }
        for (int k = 0; k < loadPlaylistButtons.Count; k++)
        {
            loadPlaylistButtons[k].playlistLevelCount.text = "0";
        }

        var ownDirectory = new DirectoryInfo("ZeepkistClient/PlaylistBackup");
        if (ownDirectory.Exists == false)
        {
            ownDirectory.Create();
        }
        FileInfo[] files = ownDirectory.GetFiles("*.json"); // Get all files with json

        for (int i = 0; i < loadPlaylistButtons.Count; i++)
        {
            int actual_index = i + (currentLoaderPage * loadPlaylistButtons.Count);
            if (actual_index >= files.Length)
            {
                Debug.Log("Breaking, because" + i.ToString() + actual_index.ToString() + files.Length.ToString() + currentLoaderPage.ToString());
                break;
            }

            loadPlaylistButtons[i].theButton.ResetFade();

            PlaylistSaveJSON valid_or_not = loadPlaylistJSON(ownDirectory.ToString() + Path.DirectorySeparatorChar + files[actual_index].Name);
            if (valid_or_not == null)
            {
                loadPlaylistButtons[i].playlistName.text = "Invalid Playlist";
                loadPlaylistButtons[i].playlistLevelCount.text = "0";
                loadPlaylistButtons[i].playlistURL = "";
            }
            else if (valid_or_not.version != 1)
            {
                loadPlaylistButtons[i].playlistName.text = "Invalid Playlist";
                loadPlaylistButtons[i].playlistLevelCount.text = "0";
                loadPlaylistButtons[i].playlistURL = "";
            }
            else
            {
                loadPlaylistButtons[i].playlistName.text = Path.GetFileNameWithoutExtension(files[actual_index].ToString());
                loadPlaylistButtons[i].playlistLevelCount.text = valid_or_not.playlist.Length.ToString();
                string themfinder = ownDirectory.ToString() + Path.DirectorySeparatorChar + files[actual_index].Name;
                if (themfinder.Length == 0) {
                    loadPlaylistButtons[i].playlistURL = "";
                    loadPlaylistButtons[i].playlistName.text = "Empty Playlist";
                } else { 
                    loadPlaylistButtons[i].playlistURL = themfinder;
                }
            }
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void ResetShuffle()
    {
        // The button stays faded until OnLobbyRequestUpdate, the receiver passed to Send, resets
        // it.
        FadeOutButton(resetShuffleButton);
        CallThingyOnSync(delegate (OnlineZeeplevelRequest zeeplevelRequest)
        {
            // Only the shuffle flag is set; no levels or indices go with this request.
            zeeplevelRequest.shuffleNeedeed = true;
            zeeplevelRequest.Send(new ZeepkistNetworkRequest.LobbyRequestReceiver(OnLobbyRequestUpdate));
        });
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void NextPlaylistPage()
    {
        if (currentPlaylistPage >= maxPlaylistPage)
        {
            return;
        }

        // The page moves by one, then the label and the rows are redrawn; RefreshPlaylist also
        // updates the paging buttons.
        playlistNavigator.nextPageButton.UnpressButton();

        FadeOutButton(resetShuffleButton);

        currentPlaylistPage += 1;
        currentPageLabel.text = (currentPlaylistPage + 1).ToString() + "/" + (maxPlaylistPage + 1).ToString();

        RebuildPlaylist(PlaylistMenu.RebuildPlaylistOptions.refresh, -1);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void PreviousPlaylistPage()
    {
        if (currentPlaylistPage <= 0)
        {
            return;
        }

        playlistNavigator.prevPageButton.UnpressButton();

        FadeOutButton(resetShuffleButton);

        currentPlaylistPage -= 1;
        currentPageLabel.text = (currentPlaylistPage + 1).ToString() + "/" + (maxPlaylistPage + 1).ToString();

        RebuildPlaylist(PlaylistMenu.RebuildPlaylistOptions.refresh, -1);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void RecalculateMaxPlaylistPage()
    {
        // Integer division: 7 levels over 5 rows gives 1, so pages 0 and 1.
        maxPlaylistPage = thePlaylist.Count / theVisualRepresentationOfThePlaylist.Count;
        // When every level fits on one page (the count is at most the row count), the view goes
        // back to page 0.
        if (thePlaylist.Count - 1 < theVisualRepresentationOfThePlaylist.Count)
        {
            currentPlaylistPage = 0;
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public List<int> GetListOfUnplayedIndices()
    {
        // Lazily creates the shared LevelTracker list; every caller in this class edits that same
        // list.
        if (LevelTracker.unplayedLevelIDs == null)
        {
            LevelTracker.unplayedLevelIDs = new List<int>();
        }
        return LevelTracker.unplayedLevelIDs;
    }

    /// <summary>
    /// Moves on: the next level becomes the current one, and the level after it is picked: the
    /// following one in order, or when shuffled one not played yet, so that each level is played
    /// once before the playlist starts over.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void GetNextIndex()
    {
        // Adding Count before the modulo maps -1 to the last position, so next -1 with 4 levels
        // gives 3. With zero levels the modulo throws DivideByZeroException.
        currentPlayListIndex = (nextPlayListIndex + thePlaylist.Count) % thePlaylist.Count;
        List<int> unplayed = GetListOfUnplayedIndices();
        // The new current level is removed from the unplayed list by its theIndex.
        unplayed.Remove(thePlaylist[currentPlayListIndex].theIndex);
        if (!random)
        {
            // In order play, next wraps from the last level to position 0.
            nextPlayListIndex = (currentPlayListIndex + 1) % thePlaylist.Count;
            return;
        }
        if (unplayed.Count == 0)
        {
            // Once every level is played the list is refilled with all of them, including the one
            // now current, so it can be picked next.
            thePlaylist.ForEach(level => unplayed.Add(level.theIndex));
        }
        int pick = unplayed[UnityEngine.Random.Range(0, unplayed.Count)];
        // Turns the picked theIndex back into a position; the result is -1 if no level has it.
        nextPlayListIndex = thePlaylist.FindIndex(level => level.theIndex == pick);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void RebuildPlaylist(RebuildPlaylistOptions options, int index)
    {
        Debug.Log("Rebuilding:" + (options).ToString());
        // The directory object is only logged here.
        var ownDirectory = new DirectoryInfo("ZeepkistClient/Playlists"); // reload the directory!
        Debug.Log(ownDirectory);

        if (ZeepkistNetwork.IsConnected)
        {
            // While connected, nothing is edited or redrawn here.
            return;
        }

        switch (options)
        {
            case RebuildPlaylistOptions.refresh:
                {
                    RefreshPlaylist();

                    break;
                }
            case RebuildPlaylistOptions.trash:
                {
                    if (thePlaylist.Count <= 1) {
                        Debug.LogWarning("Cannot remove last level!");
                        break;
                    }
                    Debug.Log("Deleting: " + thePlaylist[index].name);
                    // Removes by position. The remaining levels keep their theIndex values, and
                    // the rows are not redrawn here.
                    thePlaylist.RemoveAt(index);
                    RecalculateMaxPlaylistPage();
                    break;
                }
            case RebuildPlaylistOptions.moveUp:
                {
                    // The first level cannot move up.
                    if (index <= 0)
                    {
                        return;
                    }

                    Debug.Log("Moving up: " + thePlaylist[index].name);
                    Debug.Log("Switching indices: " + thePlaylist[index].theIndex.ToString() + "," + thePlaylist[index - 1].theIndex.ToString());

                    // theIndex values are swapped along with the levels, so each position keeps
                    // its value: [A 0, B 1] with index 1 becomes [B 0, A 1].
                    int k = thePlaylist[index].theIndex;
                    thePlaylist[index].theIndex = thePlaylist[index - 1].theIndex;
                    thePlaylist[index - 1].theIndex = k;

                    OnlineZeeplevel zeesmthamthing = thePlaylist[index];
                    thePlaylist.RemoveAt(index);
                    thePlaylist.Insert(index - 1, zeesmthamthing);

                    RecalculateMaxPlaylistPage();
                    break;
                }
            case RebuildPlaylistOptions.moveDown:
                {
                    // The last level cannot move down.
                    if (index >= thePlaylist.Count - 1)
                    {
                        return;
                    }

                    Debug.Log("Moving down: " + thePlaylist[index].name);
                    Debug.Log("Switching indices: " + thePlaylist[index].theIndex.ToString() + "," + thePlaylist[index + 1].theIndex.ToString());

                    int j = thePlaylist[index].theIndex;
                    thePlaylist[index].theIndex = thePlaylist[index + 1].theIndex;
                    thePlaylist[index + 1].theIndex = j;

                    OnlineZeeplevel zeesmthamthing = thePlaylist[index];
                    thePlaylist.RemoveAt(index);
                    thePlaylist.Insert(index + 1, zeesmthamthing);

                    RecalculateMaxPlaylistPage();
                    break;
                }
            case RebuildPlaylistOptions.playNext:
                {
                    //so now we need to get the index of the level we change.. and also what "position" it's in the flow of events.
                    //again, the list we show has to be the actual list, not the GetListOfUnplayedIndices() list
                    //GetListOfUnplayedIndices() is the truest list of all.  all the rest are just unique representations of the truth.

                    //we need the ONLINEZEEPLEVEL instance for this level.
                    //we also need to know the CURRENT playlist position.

                    int thisLevelsPosition = 0;
                    // Finds the target's position in the playlist, where the swaps below move it.
                    // If it is not found, the position stays 0.
                    for (int u = 0; u < thePlaylist.Count; u++)
                    {
                        // index here is a theIndex value, not a position.
                        if (index == thePlaylist[u].theIndex)
                        {
                            thisLevelsPosition = u;
                            break;
                        }
                    }

                    // A next index of -1 starts from the first level, as in RebuildPlayedUnplayed.
                    var times = Math.Max(this.nextPlayListIndex, 0);
                    // A next index past the end is wrapped; next 6 with 4 levels gives target
                    // position 2.
                    if (this.nextPlayListIndex >= thePlaylist.Count)
                    {
                        times = (this.nextPlayListIndex % thePlaylist.Count);
                    }

                    // Moves the level to position times by adjacent swaps that keep theIndex tied
                    // to positions; with 5 levels, next 1 and the level at position 4, it takes 3
                    // swaps.
                    if (thisLevelsPosition > times)
                    {
                        Debug.Log("Total swaps needed: " + (thisLevelsPosition - times).ToString());

                        for (; thisLevelsPosition > times; thisLevelsPosition--)
                        {
                            int i = thePlaylist[thisLevelsPosition].theIndex;
                            int k = thisLevelsPosition;

                            Debug.Log("Swapping " + thePlaylist[thisLevelsPosition - 1].name + " /w " + thePlaylist[thisLevelsPosition].name);

                            thePlaylist[thisLevelsPosition].theIndex = thePlaylist[thisLevelsPosition - 1].theIndex;
                            thePlaylist[thisLevelsPosition - 1].theIndex = i;

                            OnlineZeeplevel zeethingy = thePlaylist[thisLevelsPosition];
                            thePlaylist.RemoveAt(k);
                            thePlaylist.Insert(k - 1, zeethingy);
                        }
                    }
                    else if (thisLevelsPosition < times)
                    {
                        // Moving later works the same way, swapping with the following level until
                        // the level reaches times.
                        Debug.Log("Total swaps needed: " + (times - thisLevelsPosition).ToString());
                        for (; thisLevelsPosition < times; thisLevelsPosition++)
                        {
                            int i = thePlaylist[thisLevelsPosition].theIndex;
                            int k = thisLevelsPosition;

                            Debug.Log("Swapping " + thePlaylist[thisLevelsPosition + 1].name + " /w " + thePlaylist[thisLevelsPosition].name);

                            thePlaylist[thisLevelsPosition].theIndex = thePlaylist[thisLevelsPosition + 1].theIndex;
                            thePlaylist[thisLevelsPosition + 1].theIndex = i;

                            OnlineZeeplevel zeethingy = thePlaylist[thisLevelsPosition];
                            thePlaylist.RemoveAt(k);
                            thePlaylist.Insert(k + 1, zeethingy);
                        }
                    }
                    else
                    {
                        Debug.Log("Do NOTHING! I AM HERE!");
                    }

                    // Unlike trash and the moves, play-next redraws the rows here.
                    RefreshPlaylist();
                    break;
                }
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void RefreshPlaylist()
    {
        // The page count is refreshed before the rows are laid out, which can send the view back
        // to page 0.
        RecalculateMaxPlaylistPage();

        if (ZeepkistNetwork.IsConnected)
        {
            RebuildPlayedUnplayed();
        }
        ApplyInternalVisualRepresentationListNavigation();

        for (int i = 0; i < theVisualRepresentationOfThePlaylist.Count; i++)
        {
            // Playlist position for this row on the current page.
            int thisIndex = i + (currentPlaylistPage * theVisualRepresentationOfThePlaylist.Count);

            // Play and play-next are re-enabled on every row at each redraw; the other buttons
            // keep the fade their last use set.
            theVisualRepresentationOfThePlaylist[i].button_play.ResetFade();
            theVisualRepresentationOfThePlaylist[i].button_playnext.ResetFade();

            if (thisIndex >= thePlaylist.Count)
            {
                // Rows past the end are emptied and hidden.
                theVisualRepresentationOfThePlaylist[i].theZeeplevel = null;
                theVisualRepresentationOfThePlaylist[i].hasLevel = false;
                theVisualRepresentationOfThePlaylist[i].gameObject.SetActive(false);
                theVisualRepresentationOfThePlaylist[i].currentLevelImage.enabled = false;
                theVisualRepresentationOfThePlaylist[i].nextLevelImage.enabled = false;

                continue;
            }

            theVisualRepresentationOfThePlaylist[i].nextLevelImage.enabled = false;
            theVisualRepresentationOfThePlaylist[i].currentLevelImage.enabled = false;
            int playListNext = nextPlayListIndex;
            // A next index past the end wraps around, and -1 wraps to the last level.
            if (playListNext >= thePlaylist.Count || playListNext == -1)
            {
                // For example, next -1 with 4 levels becomes 3, and next 6 becomes 2.
                playListNext = (playListNext + thePlaylist.Count) % thePlaylist.Count;
            }
            // The next marker compares theIndex values, so it follows the level at the next
            // position.
            if (thePlaylist[playListNext].theIndex == thePlaylist[thisIndex].theIndex)
            {
                theVisualRepresentationOfThePlaylist[i].nextLevelImage.enabled = true;
            }
            if (currentPlayListIndex == -1)
            {
                // Before anything is current (current -1), the current marker sits on the next
                // position.
                if (playListNext == thisIndex)
                {
                    theVisualRepresentationOfThePlaylist[i].currentLevelImage.enabled = true;
                }
            }
            else
            {
                int currentPlayListIndex2 = currentPlayListIndex;
                if (currentPlayListIndex >= thePlaylist.Count)
                {
                    // A current index past the end wraps the same way; -1 is handled above.
                    currentPlayListIndex2 = currentPlayListIndex2 % thePlaylist.Count;
                }
                if (thePlaylist[currentPlayListIndex2].theIndex == thePlaylist[thisIndex].theIndex)
                {
                    theVisualRepresentationOfThePlaylist[i].currentLevelImage.enabled = true;
                }
            }
            
            bool isPlayed = false;
            // A level counts as played unless its theIndex equals the next position or appears in
            // the unplayed list.
            if (playListNext != thePlaylist[thisIndex].theIndex)
            {
                isPlayed = true;
                for (int j = 0; j < GetListOfUnplayedIndices().Count; j++)
                {
                    if (GetListOfUnplayedIndices()[j] == thePlaylist[thisIndex].theIndex)
                    {
                        isPlayed = false;
                    }
                }
            }

            // Up is disabled only on the first row of page 0. Down is disabled only on the last
            // page, for the last row or the last level.
            theVisualRepresentationOfThePlaylist[i].DrawListItem(
                newZeeplevel: thePlaylist[thisIndex],
                i: thisIndex,
                disableUp: currentPlaylistPage == 0 && i == 0,
                disableDown: currentPlaylistPage == maxPlaylistPage &&
                             (i == theVisualRepresentationOfThePlaylist.Count - 1 ||
                              thisIndex == thePlaylist.Count - 1),
                isThisLevel: currentPlayListIndex != -1 &&
                             thePlaylist[currentPlayListIndex % thePlaylist.Count].theIndex == thePlaylist[thisIndex].theIndex,
                isPlayed: isPlayed
            );

            theVisualRepresentationOfThePlaylist[i].gameObject.SetActive(true);
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void ApplyInternalVisualRepresentationListNavigation()
    {
        // decide on button visibility.
        if (thePlaylist.Count <= theVisualRepresentationOfThePlaylist.Count)
        {
            // Everything fits on one page, so neither paging button is shown.
            playlistNavigator.nextPageButton.HideGO();
            playlistNavigator.prevPageButton.HideGO();
        }
        else if (thePlaylist.Count > theVisualRepresentationOfThePlaylist.Count &&
            currentPlaylistPage >= maxPlaylistPage)
        {
            // The last page offers only back, the first page only forward, and any other page
            // both.
            playlistNavigator.nextPageButton.HideGO();
            playlistNavigator.prevPageButton.ShowGoGeneric();
        }
        else if (thePlaylist.Count > theVisualRepresentationOfThePlaylist.Count && currentPlaylistPage <= 0)
        {
            playlistNavigator.nextPageButton.ShowGoGeneric();
            playlistNavigator.prevPageButton.HideGO();
        }
        else
        {
            playlistNavigator.nextPageButton.ShowGoGeneric();
            playlistNavigator.prevPageButton.ShowGoGeneric();
        }
    }

    /// <summary>
    /// The only place roundLength is refreshed from the lobby game mode; it also sets the random
    /// sprite from random.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void DrawRoundLenghtAndRandom()
    {
        //round length
        roundLength = ZeepkistNetwork.LobbyGamestate.gameMode.GetRoundLengthSeconds(); //Have to call it here

        //random
        if (random)
        {
            randomImage.sprite = boolOnn;
        }
        else
        {
            randomImage.sprite = boolOff;
        }
    }

    /// <summary>
    /// Fills a new lobby request of type T and lets it be sent.
    /// </summary>
    public void CallThingyOnSync<T>(Action<T> fill) where T : ZeepkistNetworkRequest, new()
    {
        // Nothing is sent here. Every fill passed in this class ends by calling Send with
        // OnLobbyRequestUpdate as receiver.
        fill(new T());
    }

    /// <summary>
    /// Takes a finished lobby request in: new playlist levels and indices, then a redraw; the
    /// shuffle button works again.
    /// </summary>
    public void OnLobbyRequestUpdate(ZeepkistNetworkRequest request)
    {
        // Only a level request that carries levels replaces the list and both indices; any other
        // request just leads to the reset and redraw.
        if (request is OnlineZeeplevelRequest levelRequest && levelRequest.levels != null)
        {
            // A new list is built from the received levels, and the old list is dropped.
            thePlaylist = new List<OnlineZeeplevel>(levelRequest.levels);
            currentPlayListIndex = levelRequest.CurrentLevelIndex;
            nextPlayListIndex = levelRequest.NextLevelIndex;
        }
        resetShuffleButton.ResetFade();
        OnLobbyPlaylistChanged();
    }

    public void FadeOutButton(GenericButton button)
    {
        button.FadeOut(4f);
    }

    /// <summary>
    /// Keeps letters, digits, spaces, dots and a few signs; text left blank becomes "".
    /// </summary>
    public string Filter(string input, Steam_TheAchiever.FilterPurpose purpose = default)
    {
        // For example, "Hill~2!" becomes "Hill2!".
        string filtered = System.Text.RegularExpressions.Regex.Replace(input, "[^A-Za-z0-9!#\\-_\\+\\-\\(\\)\\. ]", "");
        return filtered.Trim();
    }

    public PlaylistMenu theUserPlaylist;
    public GenericNavigator playlistNavigator;
    public GenericButton playlistMenuButton2;
    public GenericButton loadPlaylistPageUp;
    public GenericButton loadPlaylistPageDown;

    [Header("Other Menus")]
    public LevelLoadingUI loadingUI;
    public HostControlsMenu lobbySettingsMenuScript;
    public List<BaseUI> optionsMenuStack;
    public BaseUI hostSettingsUserInterface;

    public DirectoryInfo playlistDir;
    public DirectoryInfo backup;
    public PlayerManager manager;

    [Header("Components")]
    public GenericNavigator navigator;

    public LevelScriptableObject GlobalLevel;
    public PauseHandler PauseHandler;
    public GenericSelectLevelMenu GenericSelectLevelUI;
    public OnlineGameplayUI GameplayUI;
    public TextMeshProUGUI timeLeftText;

    [Header("Events")]
    public UnityEvent acceptPlayListEvent;

    [Header("The Playlist")]
    public GameObject thePlaylist_holder;

    /// <summary>
    /// Zero-based page of rows shown; the page label adds one.
    /// </summary>
    public int currentPlaylistPage;
    public int maxPlaylistPage;
    public List<PlaylistListItem> theVisualRepresentationOfThePlaylist;
    /// <summary>
    /// Play order; the move operations keep each level's theIndex tied to its position.
    /// </summary>
    public List<OnlineZeeplevel> thePlaylist;
    /// <summary>
    /// Position of the next level, or -1. Values past the end are wrapped when read.
    /// </summary>
    public int nextPlayListIndex;
    /// <summary>
    /// Position of the level now playing, or -1 when none is.
    /// </summary>
    public int currentPlayListIndex;
    public TextMeshProUGUI currentPageLabel;
    public GenericButton addNewLevelButton;
    public GenericButton acceptCurrentPlaylist;
    public GenericButton loadplaylistButton;
    public GenericButton saveplaylistButton;
    public GenericButton resetShuffleButton;
    public TextMeshProUGUI roundLengthIndicator;
    /// <summary>
    /// Cached round length in seconds, set only by DrawRoundLenghtAndRandom.
    /// </summary>
    public double roundLength;
    public Image randomImage;
    public bool random = false;
    public Sprite boolOff;
    public Sprite boolOnn;

    [Header("Playlist Loader")]
    public GameObject thePlaylist_loader;
    /// <summary>
    /// Zero-based loader page; NextLoaderPage and PreviousLoaderPage keep it between 0 and
    /// maxLoaderPage.
    /// </summary>
    public int currentLoaderPage;
    public int maxLoaderPage;
    /// <summary>
    /// Fixed set of loader buttons, reused for every page.
    /// </summary>
    public List<LoadPlaylistItem> loadPlaylistButtons;
    public FileInfo[] playlistFiles;
    public GenericButton playlistLoaderGOBACK;
    public TMP_InputField playlistNameInputfield;
    public TextMeshProUGUI playlistLoaderPageLabel;
}
