/*
 * Drives the online lobby screens: connecting to the master server, paging the list of public
 * lobbies, creating a lobby or joining one by ID, and handing over to the race once a lobby is
 * joined. Network events subscribed in Awake move connectingState through its 0 to 4 steps and
 * decide which of the four menus ShowMenu shows. Update reads the client's messages each frame,
 * counts down a shown failure and routes Escape. connectingToAnything keeps a second connect, join
 * or create from starting while one is pending. After a join or create succeeds,
 * StartGameCoroutine runs on the PlayerManager, loads the selected level and, for the host, sends
 * it to the lobby.
 */
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Newtonsoft.Json;
using static Steam_TheAchiever;
using TMPro;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.UI;
using ZeepkistClient;
using ZeepkistNetworking;

public class LobbyManager : MonoBehaviour
{
	[Header("Components")]
	public InputActionScriptableObject escapeInput;

	public GenericNavigator navigator;

	/// <summary>
	/// One row per slot of a page; the count of this list is the page size used by RecalcuatePages
	/// and DrawRoomList.
	/// </summary>
	public List<LobbyRoomListItem> roomListItems;




	public GameObject menu_connection;

	public TextMeshProUGUI connection_text;

	public Image connection_loadingbar;

	public Image connection_apenstaartje;

	public RotateLocalAxis apendraaier;



	public GameObject menu_lobby;

	public GenericButton lobby_cancel;

	public GenericButton lobby_create;

	public GenericButton lobby_join;

	public TextMeshProUGUI lobby_pagecounter;

	public TextMeshProUGUI lobby_funinfo;



	public GameObject menu_createRoom;

	public GenericButton createRoom_cancel;

	public TMP_InputField createRoom_roomInputName;

	public Image createRoom_roomPrivateToggle;

	public GenericButton createRoom_createButton;



	public GameObject menu_joinRoom;

	public GenericButton joinRoom_joinButton;

	public GenericButton joinRoom_cancel;

	public TMP_InputField joinRoom_roomInputID;

	public TMP_InputField createRoom_maxPlayerInput;

	/// <summary>
	/// True while a connect, join or create is pending, and JoinRoom and CreateRoom return early
	/// while it is set; the success and failure handlers clear it, except a game-server disconnect,
	/// which sets it while the master server is reconnected.
	/// </summary>
	[Header("Internal")]
	public bool connectingToAnything;

	/// <summary>
	/// 0 not connected, 1 connecting to the master server, 2 on the lobby list, 3 creating or joining a lobby, 4 in a
	/// lobby.
	/// </summary>
	public int connectingState;

	/// <summary>
	/// The last failure's kind: 0 for a disconnect, otherwise the JoinLobbyResult cast to int.
	/// </summary>
	public int connectionFailedResult;

	/// <summary>
	/// Seconds a failure stays shown: ConnectionFailed sets it to 3 and Update counts it down.
	/// While it is above zero, ConnectToPhotonSuccess and OnDisconnectedFromGameServer leave the
	/// shown message in place.
	/// </summary>
	public float connectionFailedTimer;

	/// <summary>
	/// Shows the host options; hidden once a lobby is joined.
	/// </summary>
	public GameObject hostOptionsTrigger;

	public bool creatingLobby;

	public bool IsInLobby => ZeepkistClient.ZeepkistNetwork.CurrentLobby != null;



	public int totalPages;

	/// <summary>
	/// Zero-based, and shown one higher in the page counter.
	/// </summary>
	public int currentPage;

	/// <summary>
	/// True on the instance that connects in Start; it also decides where Update goes when a
	/// failure's time runs out.
	/// </summary>
	public bool firstloadAutomaticRefresh;



	/// <summary>
	/// Passed as the third argument of CreateLobby.
	/// </summary>
	public bool isRoomVisible;

	public Sprite off;

	public Sprite on;



	/// <summary>
	/// Sent with CreateLobby and kept within 1 to 65535 by the input handlers; 6 until changed.
	/// </summary>
	public int MaxPlayers = 6;

	/// <summary>
	/// The last online count Update saw; a change redraws the list and its counts.
	/// </summary>
	public int previousOnlinePlayers = 0;

	public List<ulong> censoredPlayers = new List<ulong>();

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Awake()
	{
		// These are static events, so OnDestroy must remove each one, or they would keep calling
		// into a destroyed manager.
		ZeepkistNetwork.ConnectedToMasterServer += ConnectToPhotonSuccess;
		ZeepkistNetwork.DisconnectedFromMasterServer += OnDisconnectedFromMasterServer;
		ZeepkistNetwork.LobbyListUpdated += OnLobbyListUpdated;
		ZeepkistNetwork.JoinLobbyFailed += OnJoinLobbyFailed;
		ZeepkistNetwork.ConnectedToGameServer += JoinedOrCreatedRoomSuccess;
		ZeepkistNetwork.DisconnectedFromGameServer += OnDisconnectedFromGameServer;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnDestroy()
	{
		ZeepkistNetwork.ConnectedToMasterServer -= ConnectToPhotonSuccess;
		ZeepkistNetwork.DisconnectedFromMasterServer -= OnDisconnectedFromMasterServer;
		ZeepkistNetwork.LobbyListUpdated -= OnLobbyListUpdated;
		ZeepkistNetwork.JoinLobbyFailed -= OnJoinLobbyFailed;
		ZeepkistNetwork.ConnectedToGameServer -= JoinedOrCreatedRoomSuccess;
		ZeepkistNetwork.DisconnectedFromGameServer -= OnDisconnectedFromGameServer;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnLobbyListUpdated()
	{
		// false redraws from the lobby list already held, without asking the server again.
		RoomListGotUpdated(false);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnDisconnectedFromGameServer(string reason)
	{
		// ZeepkistNetwork connects to the master server again; a join failure already shown stays.
		connectingToAnything = true;
		// Back to state 1, like ConnectToZeepkistNetwork, so the reconnect's
		// ConnectToPhotonSuccess sets state 2 and Update returns to the list once the message's 3
		// seconds are over.
		connectingState = 1;
		if (connectionFailedTimer <= 0f)
		{
			ConnectionFailed(0, "Disconnected from the lobby: " + reason);
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnDisconnectedFromMasterServer(string reason)
	{
		connectingToAnything = false;
		// State 0 makes Update go back to the main menu once the message's time runs out.
		connectingState = 0;
		ConnectionFailed(0, "Disconnected from the server: " + reason);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Start()
	{
		// The menu's lobby screen connects when it opens; the race's keeps the connection of the lobby it was joined
		// from, showing nothing until it is lost.
		if (firstloadAutomaticRefresh)
		{
			ConnectToZeepkistNetwork();
			return;
		}
		// A race scene reached with a client is already in its lobby (state 4); without a client
		// it starts at 0.
		connectingState = ZeepkistNetwork.NetworkClient != null ? 4 : 0;
		// null hides all four menus.
		ShowMenu(null);
		hostOptionsTrigger.SetActive(false);
		if (ZeepkistNetwork.NetworkClient != null)
		{
			// Clears the flag StartGameCoroutine set to true before the level was loaded.
			ReflectionHelpers.SetPropertyValue(ZeepkistNetwork.NetworkClient, "CantSendOrReceiveMessages", false);
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void GoToLobbyFromJoin()
	{
		// Escape from the join room menu also lands here.
		GoToLobby();
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void GoToLobbyFromCreate()
	{
		GoToLobby();
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void GoToLobby()
	{
		ShowMenu(menu_lobby);
		// Redraws from the held list so the page is current as soon as it shows.
		RoomListGotUpdated(false);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void GoToCreateRoom()
	{
		ShowMenu(menu_createRoom);
		// Fills the field with the current MaxPlayers, the value that will be sent.
		createRoom_maxPlayerInput.text = MaxPlayers.ToString();
		RedrawRoomVisible();
		// The create button stays disabled until the name has text that isn't all whitespace.
		CheckCreateRoomValid();
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void GoToJoinRoom()
	{
		ShowMenu(menu_joinRoom);
		CheckJoinRoomValid();
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Update()
	{
		if (ZeepkistNetwork.NetworkClient != null)
		{
			// Polled here once per frame, on the main thread.
			ZeepkistNetwork.NetworkClient.ReadMessages();
		}

		// A failure stays shown for a while: then back to the list when the master server is there, else (and always
		// from the race) to the main menu.
		if (connectionFailedTimer > 0f)
		{
			connectionFailedTimer -= Time.deltaTime;
			// Runs once, on the frame the timer crosses zero. Example: an unknown ID typed on the
			// menu's screen fails while the state is still 2, so the list returns after 3 seconds;
			// a master-server disconnect (state 0), or any failure in the race, goes to the main
			// menu.
			if (connectionFailedTimer <= 0f && connectingState == 2 && firstloadAutomaticRefresh)
			{
				GoToLobby();
			}
			else if (connectionFailedTimer <= 0f && (connectingState == 0 || !firstloadAutomaticRefresh))
			{
				BackToMainMenu();
			}
		}

		// Rebuilt every frame so players joining and leaving show without an event, e.g. In lobby
		// "Fast" (id), 2/6: A (host), B. Names pass the player filter and the lobby name the room
		// filter.
		if (connectingState == 4 && IsInLobby)
		{
			ZeepkistLobby lobby = ZeepkistNetwork.CurrentLobby;
			List<string> names = ZeepkistNetwork.PlayerList.ConvertAll(player => Filter(player.Username, FilterPurpose.player) + (player.IsHost ? " (host)" : ""));
			connection_text.text = "In lobby \"" + Filter(lobby.name, FilterPurpose.room) + "\" (" + lobby.id + "), " + names.Count + "/" + lobby.maxplayers + ": " + string.Join(", ", names) + ". Waiting for the lobby's level.";
		}

		// A change in the online count redraws the rows and the footer counts.
		if (ZeepkistNetwork.OnlinePlayers != previousOnlinePlayers)
		{
			previousOnlinePlayers = ZeepkistNetwork.OnlinePlayers;
			RoomListGotUpdated(false);
		}

		// Escape goes back one level: from create or join to the list, and from the list or
		// connection screen to the main menu, which also disconnects.
		if (escapeInput.buttonDown)
		{
			if (menu_createRoom.activeSelf)
			{
				GoToLobbyFromCreate();
			}
			else if (menu_joinRoom.activeSelf)
			{
				GoToLobbyFromJoin();
			}
			else if (menu_lobby.activeSelf || menu_connection.activeSelf)
			{
				BackToMainMenu();
			}
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void JoinRoomCustomID()
	{
		// Checks again first, so an empty or whitespace ID never reaches JoinRoom.
		CheckJoinRoomValid();
		if (!joinRoom_joinButton.disabled)
		{
			// Trimmed so surrounding spaces don't miss the key in ZeepkistNetwork.Lobbies.
			JoinRoom(joinRoom_roomInputID.text.Trim());
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void JoinRoom(string ID)
	{
		if (connectingToAnything)
		{
			return;
		}
		// Only IDs in the held lobby list are tried. An unknown one fails here as LobbyNotFound
		// without asking the server, and the state stays as it was.
		if (!ZeepkistNetwork.Lobbies.ContainsKey(ID))
		{
			OnJoinLobbyFailed(JoinLobbyResult.LobbyNotFound);
			return;
		}
		connectingToAnything = true;
		// State 3 holds until JoinedOrCreatedRoomSuccess or OnJoinLobbyFailed answers.
		connectingState = 3;
		ShowConnection("Joining \"" + Filter(ZeepkistNetwork.Lobbies[ID].name, FilterPurpose.room) + "\"...");
		ZeepkistNetwork.JoinLobby(ID);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void ConnectToZeepkistNetwork()
	{
		connectingToAnything = true;
		connectingState = 1;
		// Clears any shown failure's timer so ConnectToPhotonSuccess goes straight to the list.
		connectionFailedTimer = 0f;
		ShowConnection("Connecting to the server...");
		// Sends the build number, the server address and port, and the platform account's ID, name
		// and encrypted app ticket.
		ZeepkistNetwork.ConnectToMasterServer(NetworkManager.BuildNumber, PlayerManager.Instance.serverSettingsReference.IP, NetworkManager.Port,
			PlatformManager.MainPlatform.Id, PlatformManager.MainPlatform.Username, PlatformManager.MainPlatform.GetEncryptedAppTicket());
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void ConnectToPhotonSuccess()
	{
		connectingToAnything = false;
		connectingState = 2;
		// While a failure is shown, Update moves to the list instead once its time ends.
		if (connectionFailedTimer <= 0f)
		{
			GoToLobby();
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void ConnectionFailed(int failureType, string failureMessage)
	{
		connectionFailedResult = failureType;
		// Three seconds; after that Update navigates according to connectingState.
		connectionFailedTimer = 3f;
		ShowMenu(menu_connection);
		connection_text.text = failureMessage;
		// Red marks a failure; ShowConnection and JoinedOrCreatedRoomSuccess set it back to white.
		connection_apenstaartje.color = Color.red;
	}


	[MethodImpl(MethodImplOptions.NoInlining)]
	public void RecalcuatePages()
	{
		// Only public lobbies count, the same set DrawRoomList draws.
		int count = ZeepkistNetwork.AllLobbies.FindAll(lobby => lobby.IsPublic).Count;
		// Example: 13 public lobbies and 5 rows give ceil(2.6) = 3 pages; 0 lobbies still give 1
		// page.
		totalPages = Mathf.Max(1, Mathf.CeilToInt(count / (float)roomListItems.Count));
		// Keeps a shrinking list from leaving the page past its end: page index 2 becomes 1 when
		// only 7 lobbies (2 pages) remain.
		currentPage = Mathf.Clamp(currentPage, 0, totalPages - 1);
		lobby_pagecounter.text = (currentPage + 1) + "/" + totalPages;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void RoomListGotUpdated(bool forceRefresh)
	{
		// Asks the server only when forced and while on the list (state 2); either way the rows
		// are redrawn from the list held now.
		if (forceRefresh && connectingState == 2)
		{
			NetworkClientSender.RequestLobbyListPacketReceived(ZeepkistNetwork.NetworkClient);
		}
		RecalcuatePages();
		DrawRoomList();
		lobby_funinfo.text = ZeepkistNetwork.OnlinePlayers + " online, " + ZeepkistNetwork.PlayersInLobbies + " in " + ZeepkistNetwork.ActiveLobbies + " lobbies";
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void NextPage()
	{
		// Wraps from the last page to the first.
		currentPage = currentPage + 1 >= totalPages ? 0 : currentPage + 1;
		RecalcuatePages();
		DrawRoomList();
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void PrevPage()
	{
		// Wraps from the first page to the last.
		currentPage = currentPage == 0 ? totalPages - 1 : currentPage - 1;
		RecalcuatePages();
		DrawRoomList();
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public string Filter(string input, FilterPurpose purpose)
	{
		return TheFilter.Filter(input, purpose);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void DrawRoomList()
	{
		// Private lobbies are joined by their ID only; a full one can't be joined from the list.
		List<ZeepkistLobby> lobbies = ZeepkistNetwork.AllLobbies.FindAll(lobby => lobby.IsPublic);
		for (int i = 0; i < roomListItems.Count; i++)
		{
			// Example: page index 1 with 5 rows shows lobbies 5 to 9. Slots past the end are drawn
			// blank, greyed and with the join button disabled.
			int index = currentPage * roomListItems.Count + i;
			if (index < lobbies.Count)
			{
				ZeepkistLobby lobby = lobbies[index];
				// The join button is disabled when the lobby is at or over its maximum player
				// count.
				roomListItems[i].DrawItem(lobby.id, Filter(lobby.name, FilterPurpose.room), lobby.PlayerCount + "/" + lobby.maxplayers, i, false, lobby.PlayerCount >= lobby.maxplayers, this, 0);
			}
			else
			{
				roomListItems[i].DrawItem("", "", "", i, true, true, this, 0);
			}
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void BackToMainMenu()
	{
		// Disconnects before leaving, so every way out of these screens also ends the connection.
		ZeepkistNetwork.Disconnect();
		MainMenu.MoveToMainMenu();
	}




	[MethodImpl(MethodImplOptions.NoInlining)]
	public void CheckCreateRoomValid()
	{
		// A name that is only whitespace counts as empty.
		createRoom_createButton.SetDisabled(string.IsNullOrWhiteSpace(createRoom_roomInputName.text));
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void CheckJoinRoomValid()
	{
		joinRoom_joinButton.SetDisabled(string.IsNullOrWhiteSpace(joinRoom_roomInputID.text));
	}


	[MethodImpl(MethodImplOptions.NoInlining)]
	public void ToggleRoomVisible()
	{
		isRoomVisible = !isRoomVisible;
		RedrawRoomVisible();
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void RedrawRoomVisible()
	{
		createRoom_roomPrivateToggle.sprite = isRoomVisible ? off : on;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnJoinLobbyFailed(JoinLobbyResult reason)
	{
		connectingToAnything = false;
		// Any result other than LobbyFull or Banned is reported as not found.
		ConnectionFailed((int)reason, reason == JoinLobbyResult.LobbyFull ? "Couldn't join: the lobby is full"
			: reason == JoinLobbyResult.Banned ? "Couldn't join: you are banned from the lobby"
			: "Couldn't join: the lobby was not found");
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnMaxPlayerInputChanged(string text)
	{
		// Bad text gives the field the last good value back.
		int parsed;
		if (int.TryParse(text, out parsed))
		{
			// Example: "0" becomes 1 and "99999" becomes 65535. The field is rewritten either way,
			// so it always shows MaxPlayers.
			MaxPlayers = Mathf.Clamp(parsed, 1, 65535);
		}
		createRoom_maxPlayerInput.text = MaxPlayers.ToString();
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void MaxPlayersIncrease()
	{
		MaxPlayers = Mathf.Clamp(MaxPlayers + 1, 1, 65535);
		createRoom_maxPlayerInput.text = MaxPlayers.ToString();
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void MaxPlayersDecrease()
	{
		// Clamped like typed input, so decreasing at 1 stays at 1.
		MaxPlayers = Mathf.Clamp(MaxPlayers - 1, 1, 65535);
		createRoom_maxPlayerInput.text = MaxPlayers.ToString();
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void CreateRoom()
	{
		CheckCreateRoomValid();
		// Also blocked while another connect or join is pending.
		if (connectingToAnything || createRoom_createButton.disabled)
		{
			return;
		}
		connectingToAnything = true;
		creatingLobby = true;
		connectingState = 3;
		ShowConnection("Creating the lobby...");
		// The name is trimmed and passed through the room filter before it is sent, so the lobby
		// is created under the filtered name.
		ZeepkistNetwork.CreateLobby(Filter(createRoom_roomInputName.text.Trim(), FilterPurpose.room), MaxPlayers, isRoomVisible);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void JoinedOrCreatedRoomSuccess()
	{
		connectingToAnything = false;
		connectingState = 4;
		// The connection menu stays up, showing the lobby text that Update writes in state 4.
		ShowMenu(menu_connection);
		connection_apenstaartje.color = Color.white;
		PlayerManager.Instance.StartCoroutine(StartGameCoroutine());
	}




	/// <summary>
	/// Shows one of the connection, lobby list, create room and join room menus.
	/// </summary>
	private void ShowMenu(GameObject menu)
	{
		// Only the menu passed stays active; null or any other object hides all four.
		menu_connection.SetActive(menu == menu_connection);
		menu_lobby.SetActive(menu == menu_lobby);
		menu_createRoom.SetActive(menu == menu_createRoom);
		menu_joinRoom.SetActive(menu == menu_joinRoom);
	}

	private void ShowConnection(string text)
	{
		ShowMenu(menu_connection);
		connection_text.text = text;
		// Resets the red that a failure left.
		connection_apenstaartje.color = Color.white;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public IEnumerator StartGameCoroutine()
	{
		// Runs on the PlayerManager, which lives on. What follows the join reply (the lobby's world and initial state,
		// then its level) is read in the race scene, which waits for the lobby's level.
		NetworkClient client = ZeepkistNetwork.NetworkClient;
		// Set by reflection on the client and cleared again by Start on the race scene's
		// LobbyManager.
		ReflectionHelpers.SetPropertyValue(client, "CantSendOrReceiveMessages", true);
		PlayerManager.Instance.currentlySelectedMap.connected.Value = true;
		PlayerManager.Instance.LoadSelectedLevel();
		// Waits a frame at a time for the lobby to be set. It also stops if the client is replaced
		// or dropped meanwhile, and then no level is sent.
		while (ZeepkistNetwork.NetworkClient == client && ZeepkistNetwork.CurrentLobby == null)
		{
			yield return null;
		}
		// The host gives the lobby its level: its selected one.
		if (ZeepkistNetwork.NetworkClient == client && ZeepkistNetwork.LocalPlayer.IsHost)
		{
			PlayerManager.Instance.SetLevelAndSendItToEveryone(PlayerManager.Instance.currentlySelectedMap);
		}
	}
}
