/*
 * Host-side pause submenu with four panels: home, player manager, unban list and room settings.
 * The GoFrom… methods switch between them by toggling their holder objects. Update shows the level
 * time left while online and refreshes both player lists about once a second. The page fields and
 * navigator.amountPerPage decide which players each pooled list item draws. Room settings read and
 * write the current lobby's name, privacy, member limit and room code through Networker. OnOpen
 * locks host-only controls for non-hosts and starts on the home panel.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using FMODUnity;
using ZeepkistClient;
using TMPro;
using UnityEngine.UI;

public class HostControlsMenu : BaseUI
{
    public PlayerManager manager;

    [Header("References")] 
    public GenericNavigator navigator;
    public BaseUI PlaylistUI;
    public StartGameUI startMenuScript;
    public PauseHandler PauseHandler;
    public TMPro.TextMeshProUGUI timeLeftText;
    
    [Header("Home")]
    public GameObject home_holder;

    public GenericButton home_backButton;
    public GenericButton home_roomSettingsButton;
    public GenericButton home_playerManagerButton;
    public GenericButton home_playlistButton;
    
    
    [Header("Player Manager")]
    
    public GameObject playerManager_holder;
    public GenericButton playerManager_backButton;
    public TextMeshProUGUI playerManager_currentPageLabel;
    public List<KickPlayerListItem> playerManager_kickList;
    /// <summary>
    /// Zero-based. The page label shows it plus one.
    /// </summary>
    public int currentPlayerPage = 0;
    /// <summary>
    /// Last valid page index, from GetMaxPlayerPage.
    /// </summary>
    public int maxPlayerPage = 0;
    
    
    public GameObject unbanPlayer_holder;
    public GenericButton unbanPlayer_backButton;
    public TextMeshProUGUI unbanPlayer_currentPageLabel;
    public List<UnbanPlayerListItem> unbanPlayer_kickList;
    public int currentUnbanPage = 0;
    /// <summary>
    /// Set by GetMaxUnbanPlayer as ceil(count / amountPerPage). For example, 7 bans at 6 per page
    /// gives 2.
    /// </summary>
    public int maxUnbanPage = 0;
    
    
    [Header("Room Settings")]
    public GameObject roomSettings_holder;
    public GenericButton roomSettings_backButton;

    public TMP_InputField roomSettings_roomName;
    public TMP_InputField roomSettings_maxPlayerInput;
    
    public Sprite eyeOpen;
    public Sprite eyeShut;
    public Image eyeImage;
    
    public Sprite boolOff;
    public Sprite boolOn;
    public Image roomPrivateImage;
    
    /// <summary>
    /// Reset to hidden on every open and on every return to home.
    /// </summary>
    public bool showRoomID = false;
    public TextMeshProUGUI roomSettings_roomID;
    
    /// <summary>
    /// Holds the last parsed max-player input, clamped to 0..65535.
    /// </summary>
    public int MaxPlayers = 0;

    /// <summary>
    /// When the lists were last refreshed; set far back to have them refreshed.
    /// </summary>
    public float lastUpdateTime;

    /// <summary>
    /// Seconds a button stays unavailable after FadeOutButtonLocal.
    /// </summary>
    public const float FadeOutTime = 4f;
	
    [Header("Localization")] 
	
    public TextMeshProUGUI loc_title_home;
    public TextMeshProUGUI loc_title_roomSettings;
    public TextMeshProUGUI loc_title_playerManager;
	
    public TextMeshProUGUI loc_homeGoBack;
	
    public TextMeshProUGUI loc_managerResetChampPoints;
    public TextMeshProUGUI loc_managerGoBack;
	
    public TextMeshProUGUI loc_roomName;
    public TextMeshProUGUI loc_roomID;
    public TextMeshProUGUI loc_roomPrivate;
    public TextMeshProUGUI loc_roomGoBack;
	
    public override void Awake()
    {
        // Copies the inspector reference into the base class field before base.Awake runs.
        playerManager = manager;
        base.Awake();
    }

    public void Update()
    {
        if (Networker.Instance.IsOnline)
        {
            // Hours come from TotalHours and are not wrapped at 24. For example, 3725 seconds
            // shows "1:02:05".
            TimeSpan t = TimeSpan.FromSeconds(PauseHandler.playerManager.timeLeftInLevel);
            timeLeftText.text =  Mathf.FloorToInt((float) t.TotalHours).ToString() + ":" + t.Minutes.ToString("D2") + ":" + t.Seconds.ToString("D2");


        }

        // The lists go stale after a second, or at once after a kick, ban or new host.
        if (Time.realtimeSinceStartup - lastUpdateTime > 1f)
        {
            // realtimeSinceStartup keeps counting while the game's time scale is paused.
            lastUpdateTime = Time.realtimeSinceStartup;
            RebuildPlayerList(false);
            RebuildUnbanList();
        }
	        
    }
    

    /// <summary>
    /// Handles the ready-changed, joined and disconnected events that OnClose removes. It redraws
    /// only the kick list.
    /// </summary>
    public void OnPlayerJoinedOrDisconnected(ZeepkistNetworkPlayer obj)
    {
        

            this.RebuildPlayerList(false);
        

    }

    public override void OnOpen()
    {
	    base.OnOpen();
	    // Everything below runs only after the base UI has loaded.
	    if (base.loadedYet)
	    {
		    // Non-hosts can still see the room name and limit but cannot edit them.
		    roomSettings_maxPlayerInput.readOnly = !Networker.Instance.IsConnectedAsHost;
		    roomSettings_roomName.readOnly = !Networker.Instance.IsConnectedAsHost;
		    
		    // Non-hosts get the host-only entry and back buttons disabled or tinted gray.
		    if (!Networker.Instance.IsConnectedAsHost)
		    {
			    home_roomSettingsButton.interactable = false;
			    home_roomSettingsButton.GetComponent<Image>().color = Color.gray;
			    home_playerManagerButton.interactable = false;
			    home_playerManagerButton.GetComponent<Image>().color = Color.gray;
			    home_playlistButton.interactable = false;
			    
			    unbanPlayer_backButton.interactable = false;
			    unbanPlayer_backButton.GetComponent<Image>().color = Color.gray;
			    playerManager_backButton.GetComponent<Image>().color = Color.gray;
			    
			    roomSettings_backButton.interactable = false;
			    roomSettings_backButton.GetComponent<Image>().color = Color.gray;

		    }

		    SetCurrentRoomName();
		    RedrawRoomPrivate();
		    // The room ID starts hidden on every open.
		    showRoomID = false;
		    RedrawRoomID();
		    
		    home_holder.SetActive(true);
		    playerManager_holder.SetActive(false);
		    unbanPlayer_holder.SetActive(false);

		    roomSettings_holder.SetActive(false);
		    
				this.RebuildUnbanList();
				this.RebuildPlayerList(false);
		    
	    }
	    
    }
    

    public override void OnClose()
    {
        // Removing a handler that was never added does nothing in C#, so closing before any
        // subscription is harmless.
        Networker.Instance.OnOnPlayerReadyChanged -= OnPlayerJoinedOrDisconnected;
        Networker.Instance.OnOnPlayerDisconnected -= OnPlayerJoinedOrDisconnected;
        Networker.Instance.OnOnPlayerJoined -= OnPlayerJoinedOrDisconnected;
        base.OnClose();
    }

    /// <summary>
    /// Makes the button unavailable for the given seconds.
    /// </summary>
    public static void FadeOutButtonLocal(GenericButton button, float time)
    {
        button.FadeOut(time);
    }

    public void DoGoBackToPauseMenu()
    {
        // The cursor is reset before stepping back, so the next open starts at the first entry.
        navigator.cursorPosition = 0;
        PauseHandler.DoGoBack();

    }

    public void UltraReset()
    {
        navigator.cursorPosition = 0;
        // Resets the cursor, then steps back three menus.
        MenuSingleton<PauseHandler>.Instance.DoGoBack();
        MenuSingleton<PauseHandler>.Instance.DoGoBack();
        MenuSingleton<PauseHandler>.Instance.DoGoBack();
    }

    public void LocalizeEverything()
    {
        loc_title_home.text = Localization.Get("networking_hostmenuHomeTitle", true);
        loc_title_roomSettings.text = Localization.Get("networking_hostmenuRoomSettingsTitle", true);
        loc_title_playerManager.text = Localization.Get("networking_hostmenuPlayerManagerTitle", true);
        
        
        loc_homeGoBack.text = Localization.Get("networking_goBack", true);
        
        loc_managerResetChampPoints.text = Localization.Get("networking_resetChampPoints", true);
        loc_managerGoBack.text = Localization.Get("networking_goBack", true);
        
        loc_roomName.text = Localization.Get("networking_roomName", true);
        loc_roomID.text = Localization.Get("networking_showroomID", true);
        loc_roomPrivate.text = Localization.Get("networking_roomPrivate", true);
        loc_roomGoBack.text = Localization.Get("networking_goBack", true);
    }
    
    
    
    
    public void GoFromHomeToPlaylistMenu()
    {
        FMODUnity.RuntimeManager.PlayOneShot("event:/UI/UIbuttonClick", 0f);
        GenericNavigator pauseNavigator = PauseHandler.GetComponent<GenericNavigator>();
        if (pauseNavigator != null)
        {
            // Set before the playlist is shown. GoFromPlaylistMenuToHome clears it again.
            pauseNavigator.ignoreEscapeEvenOnce = true;
        }
        this.PauseHandler.ShowContent(this.PlaylistUI);

        
    }
    
    public void GoFromPlaylistMenuToHome()
    {
        FMODUnity.RuntimeManager.PlayOneShot("event:/UI/UIbuttonClick", 0f);
        GenericNavigator pauseNavigator = PauseHandler.GetComponent<GenericNavigator>();
        if (pauseNavigator != null)
        {
            pauseNavigator.ignoreEscapeEvenOnce = false;
        }

        this.DoGoBackToPauseMenu();
    }
    
    public void RebuildPlayerList(bool resetChampionship)
    {
        for (int i = 0; i < playerManager_kickList.Count; i++)
        {
            KickPlayerListItem thingy = playerManager_kickList[i];
            
            // Slot i on page p shows player i + p × amountPerPage. For example, slot 2 on page 1
            // at 6 per page is player 8. Slots past the player count draw empty.
            var playerIndex = i + currentPlayerPage*navigator.amountPerPage;

            // With resetChampionship, only the players drawn on the current page go through
            // DrawListItemAndResetChampPoints.
            if (resetChampionship)
            {
                if (PlayerManager.Instance.NetworkedPlayers.GetPlayers().Count <= playerIndex)
                {
                    thingy.DrawListItem(false, playerIndex);
                }
                else
                {
                    thingy.DrawListItemAndResetChampPoints(PlayerManager.Instance.NetworkedPlayers.GetPlayers()[playerIndex], playerIndex);
                }
                
            }
            else
            {
                if (PlayerManager.Instance.NetworkedPlayers.GetPlayers().Count <= playerIndex)
                {
                    thingy.DrawListItem(false, playerIndex);
                }
                else
                {
                    thingy.DrawListItem(PlayerManager.Instance.NetworkedPlayers.GetPlayers()[playerIndex], playerIndex);
                }
                

            }
        }
    }
    
    
    
    public void RebuildUnbanList()
    {
	    // Null entries are removed first, so the indices match the remaining players.
	    PauseHandler.playerManager.UnbanThesePlayers.RemoveNullEntries();
	    
        for (int i = 0; i < unbanPlayer_kickList.Count; i += 1)
        {
            UnbanPlayerListItem thingy = unbanPlayer_kickList[i];
            var unbanIndex = i + currentUnbanPage * navigator.amountPerPage;
            

            // Entries past the list end, and every index of 8 or more, draw as empty slots.
            if ((PauseHandler.playerManager.UnbanThesePlayers.Count <= unbanIndex) || (unbanIndex >= 8))
            {
                thingy.DrawListItem(null,0,false);
            }
            else
            {
                thingy.DrawListItem(PauseHandler.playerManager.UnbanThesePlayers[unbanIndex],unbanIndex,true);
            }

        }
    }

    public void FixCurrentPageIfPlayerLeft()
    {
        // Recomputes the unban page count and maxPlayerPage.
        GetMaxUnbanPlayer();
        GetMaxPlayerPage();
        
        // Moves back one page when the current page is past the last one. For example, 7 players
        // at 6 per page gives maxPlayerPage 1; after one leaves it is 0, so page 1 drops to 0 and
        // is redrawn.
        if (currentPlayerPage > maxPlayerPage)
        {
            if (currentPlayerPage == 0)
            {
                ;
            }
            else
            {
                currentPlayerPage -= 1;
            }
            playerManager_currentPageLabel.text = (currentPlayerPage + 1).ToString();
            RebuildPlayerList(false);
            
        }
    }
    
    public void GetMaxUnbanPlayer()
    {
	    // For example, 12 bans at 6 per page gives 2, and 0 bans gives 0.
	    maxUnbanPage = (int)Mathf.Ceil(PauseHandler.playerManager.UnbanThesePlayers.Count / (float)navigator.amountPerPage);

    }
    
    
    private void GetMaxPlayerPage()
    {
        // Last page index, never below 0. For example, 12 players at 6 per page gives 1, 13 gives
        // 2, and 0 gives 0.
        maxPlayerPage = Mathf.Max(0, (int)Mathf.Ceil(PlayerManager.Instance.NetworkedPlayers.GetPlayers().Count / (float)navigator.amountPerPage) - 1);
    }
    
    public void UnbanPlayerNextPage()
    {
        // Going past maxUnbanPage wraps to the first page. UnbanPlayerPreviousPage wraps below 0
        // to maxUnbanPage.
        ++currentUnbanPage;
        GetMaxUnbanPlayer();
        if (currentUnbanPage > maxUnbanPage)
        {
            currentUnbanPage = 0;
            unbanPlayer_currentPageLabel.text = (currentUnbanPage+1).ToString();
        }
        else
        {
            unbanPlayer_currentPageLabel.text= (currentUnbanPage+1).ToString();
        }
        PauseHandler.playerManager.UnbanThesePlayers.RemoveNullEntries();
        RebuildUnbanList();
    }
    
    public void UnbanPlayerPreviousPage()
    {
        --currentUnbanPage;
        GetMaxUnbanPlayer();
        if (currentUnbanPage < 0)
        {
            currentUnbanPage = maxUnbanPage;
            unbanPlayer_currentPageLabel.text= (currentUnbanPage+1).ToString();
            
        }
        else
        {
            unbanPlayer_currentPageLabel.text= (currentUnbanPage+1).ToString();
        }
        
        GetMaxUnbanPlayer();
        PauseHandler.playerManager.UnbanThesePlayers.RemoveNullEntries();
        RebuildUnbanList();
    }

    /// <summary>
    /// Paging wraps at both ends: past the last page to 0 here, and below 0 to maxPlayerPage in
    /// PlayerManagerPreviousPage.
    /// </summary>
    public void PlayerManagerNextPage()
    {
        ++currentPlayerPage;
        GetMaxPlayerPage();
        if (currentPlayerPage > maxPlayerPage)
        {
            currentPlayerPage = 0;
            playerManager_currentPageLabel.text = (currentPlayerPage+1).ToString();
            
        }
        else
        {
            playerManager_currentPageLabel.text = (currentPlayerPage+1).ToString();
            
        }
        this.RebuildPlayerList(false);
    }


    public void ResetAllBans()
    {
	    // Empties the whole unban list, not just the page shown.
	    PauseHandler.playerManager.UnbanThesePlayers.Clear();
        this.RebuildUnbanList();
    }
    
    public void PlayerManagerResetChampionshipPoints()
    {
	    // Clears banThesePlayerIdsOtherwise, then redraws with the championship reset flag set.
	    PauseHandler.playerManager.banThesePlayerIdsOtherwise.Clear();
        this.RebuildPlayerList(true);

    }
    
    public void PlayerManagerPreviousPage()
    {
        --currentPlayerPage;
        GetMaxPlayerPage();
        if (currentPlayerPage < 0)
        {
            currentPlayerPage = maxPlayerPage;
            playerManager_currentPageLabel.text = (currentPlayerPage+1).ToString();
            
        }
        else
        {
            playerManager_currentPageLabel.text = (currentPlayerPage+1).ToString();
            
        }
        this.RebuildPlayerList(false);
    }

    public void GoFromPlayerManagerToHome()
    {
        this.RebuildUnbanList();
        // Leaving the player manager always returns its paging to the first page.
        currentPlayerPage = 0;
        playerManager_currentPageLabel.text = (currentPlayerPage+1).ToString();

        SetCurrentRoomName();
        RedrawRoomPrivate();
        showRoomID = false;
        RedrawRoomID();
		    
        home_holder.SetActive(true);
        playerManager_holder.SetActive(false);

        roomSettings_holder.SetActive(false);
    }

    public void GoFromHomeToPlayerManager()
    {
        this.RebuildPlayerList(false);
        playerManager_holder.SetActive(true);
        unbanPlayer_holder.SetActive(false);
        roomSettings_holder.SetActive(false);
        
        home_holder.SetActive(false);

    }
    
    
    public void GoFromPlayerManagerToUnbanPage()
    {
        this.RebuildPlayerList(false);
        playerManager_holder.SetActive(false);
        unbanPlayer_holder.SetActive(true);
        roomSettings_holder.SetActive(false);
        

    }
    
    public void GoFromUnbanPageToPlayerManager()
    {
        this.RebuildPlayerList(false);
        playerManager_holder.SetActive(true);
        unbanPlayer_holder.SetActive(false);
        roomSettings_holder.SetActive(false);
        
        home_holder.SetActive(false);
    }
    
    
    public void GoFromRoomSettingToHome()
    {
        SetCurrentRoomName();
        RedrawRoomPrivate();
        showRoomID = false;
        RedrawRoomID();
		    
        home_holder.SetActive(true);
        playerManager_holder.SetActive(false);
			
        roomSettings_holder.SetActive(false);
        roomSettings_maxPlayerInput.readOnly = true;
        roomSettings_roomName.readOnly = true;
        navigator.cursorPosition -= 4;
    }
    public void GoFromHomeToRoomSettings()
    {
        playerManager_holder.SetActive(false);

        roomSettings_holder.SetActive(true);
        // The fields become editable on entry. OnOpen makes the room settings button
        // non-interactable for non-hosts.
        roomSettings_maxPlayerInput.readOnly = false;
        roomSettings_roomName.readOnly = false;
        
        home_holder.SetActive(false);
    }

    public void CopyRoomIDToClipboard()
    {
        // Copies the lobby's "RoomCode" data to the system clipboard.
        UnityEngine.GUIUtility.systemCopyBuffer = Networker.Instance.CurrentLobby.GetData("RoomCode");
    }
    
    public void OnMaxPlayerInputChanged(string text)
    {
        Debug.LogWarningFormat("text: {0}", text);

        int parsedMaxPlayers;
        // A number is clamped into MaxPlayers. Any other text is replaced by the lobby's current
        // member limit, so "abc" snaps back to, for example, "8".
        if (int.TryParse(text, out parsedMaxPlayers))
        {
			MaxPlayers = Mathf.Clamp(parsedMaxPlayers,0,65535);

        }
        else
        {
	        roomSettings_maxPlayerInput.text = Networker.Instance.CurrentLobby.MaxMembers.ToString();
        }
        

        
        
    }

    public void MaxPlayersIncrease()
    {
	    // The lobby limit changes directly, and the field is then re-read from the lobby.
	    // MaxPlayersDecrease works the same way.
	    Networker.Instance.CurrentLobby.SetMaxMembers(Networker.Instance.CurrentLobby.MaxMembers+1);
	    roomSettings_maxPlayerInput.text = Networker.Instance.CurrentLobby.MaxMembers.ToString();

    }
    public void MaxPlayersDecrease()
    {
	    Networker.Instance.CurrentLobby.SetMaxMembers(Networker.Instance.CurrentLobby.MaxMembers-1);
	    roomSettings_maxPlayerInput.text = Networker.Instance.CurrentLobby.MaxMembers.ToString();

    }

    public void ToggleRoomPrivate()
    {
			// Flips the lobby's privacy, then redraws the toggle from IsLobbyPrivate.
			Networker.Instance.CurrentLobby.SetPrivacy(!Networker.Instance.CurrentLobby.IsLobbyPrivate);
	    RedrawRoomPrivate();
    }
    
    public void RedrawRoomPrivate()
    {
        if (Networker.Instance.CurrentLobby.IsLobbyPrivate)
        {
            roomPrivateImage.sprite = boolOn;
        }
        else
        {
            roomPrivateImage.sprite = boolOff;
        }

    }
    
    public void ToggleShowRoomID()
    {
        this.showRoomID = !this.showRoomID;
        this.RedrawRoomID();
    }
    
    public void RedrawRoomID()
    {
        // The code is shown only while the eye is open. Closing the eye empties the text.
        if (showRoomID)
        {
            eyeImage.sprite = eyeOpen;
            string RoomCode = Networker.Instance.CurrentLobby.GetData("RoomCode");
            roomSettings_roomID.text = RoomCode;
        }
        else
        {
            eyeImage.sprite = eyeShut;
            roomSettings_roomID.text = "";
        }
        
    }

    public void SetCurrentRoomName()
    {
        var roomName = Networker.Instance.CurrentLobby.GetData("RoomName");
        // A missing RoomName shows "N/A". The max player field is refreshed from the lobby either
        // way.
        if (roomName == null)
        {
            roomSettings_roomName.text = "N/A";
        }
        else
        {
	        roomSettings_roomName.text = roomName;
        }
	    
        roomSettings_maxPlayerInput.text = Networker.Instance.CurrentLobby.MaxMembers.ToString();
    }
    
    public void SaveNewRoomName(string name)
    {
	    // Empty input is restored from the lobby first, so the stored name is never cleaned from
	    // an empty field.
	    if (roomSettings_roomName.text.Length <= 0)
	    {
		    roomSettings_roomName.text = Networker.Instance.CurrentLobby.GetData("RoomName");
	    }
			Networker.Instance.CurrentLobby.SetData("RoomName",CleanInput(roomSettings_roomName.text));

    }
    
  
  public string CleanInput(string strong)
  {
	  try
	  {
		  // Removes every character that is not a word character, space or dot, with a 1 ms limit.
		  // For example, "Room #1!" becomes "Room 1".
		  return System.Text.RegularExpressions.Regex.Replace(strong, @"[^\w .]", "",System.Text.RegularExpressions.RegexOptions.None,new TimeSpan(0,0,0,0,1));
	  }
	  catch (Exception)
	  {
		  // If we timeout when replacing, return the original string.
		  return strong;
	  }
  }

  public void SanitizeRoomName()
  {
	  // Only an online host proceeds. The shown text is cleaned, then saved, and SaveNewRoomName's
	  // second cleaning leaves it unchanged.
	  if (!Networker.Instance.IsOnline)
	  {
		  return;
	  }
	  if (!Networker.Instance.IsConnectedAsHost)
	  {
		  return;
	  }
	  roomSettings_roomName.text = CleanInput(roomSettings_roomName.text);

	  SaveNewRoomName(null);
  }
  
}
