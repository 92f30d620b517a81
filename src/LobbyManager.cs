using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Newtonsoft.Json;
using static Steam_TheAchiever;
using TMPro;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.UI;
using ZeepkistNetworking;

/// <summary>
/// Inspector headers group the serialized fields below them; they do not change runtime behaviour.
/// </summary>
public class LobbyManager : MonoBehaviour
{
	[Header("Components")]
	public InputActionScriptableObject escapeInput;

	public GenericNavigator navigator;

	/// <summary>
	/// Row widgets for the room list, reused across pages.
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

	[Header("Internal")]
	public bool connectingToAnything;

	public int connectingState;

	public int connectionFailedResult;

	public float connectionFailedTimer;

	/// <summary>
	/// Shows the host options; hidden once a lobby is joined.
	/// </summary>
	public GameObject hostOptionsTrigger;

	public bool creatingLobby;

	public bool IsInLobby => ZeepkistClient.ZeepkistNetwork.CurrentLobby != null;



	/// <summary>
	/// totalPages and currentPage hold the paging state shown in lobby_pagecounter.
	/// </summary>
	public int totalPages;

	public int currentPage;

	public bool firstloadAutomaticRefresh;



	/// <summary>
	/// isRoomVisible selects which of the off and on sprites createRoom_roomPrivateToggle shows.
	/// </summary>
	public bool isRoomVisible;

	public Sprite off;

	public Sprite on;



	/// <summary>
	/// Starts at 6 and is changed through the input field or the increase and decrease buttons.
	/// </summary>
	public int MaxPlayers = 6;

	/// <summary>
	/// Starts at 0, so the first reported count always differs from it.
	/// </summary>
	public int previousOnlinePlayers = 0;

	/// <summary>
	/// Created empty here, so it is never null before any entry is added.
	/// </summary>
	public List<ulong> censoredPlayers = new List<ulong>();

	/// <summary>
	/// NoInlining keeps each method as its own call frame, so stack traces and method hooks can
	/// still reach it.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Awake()
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnDestroy()
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnLobbyListUpdated()
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnDisconnectedFromGameServer(string reason)
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnDisconnectedFromMasterServer(string reason)
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Start()
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void GoToLobbyFromJoin()
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void GoToLobbyFromCreate()
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void GoToLobby()
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void GoToCreateRoom()
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void GoToJoinRoom()
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Update()
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void JoinRoomCustomID()
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void JoinRoom(string ID)
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void ConnectToZeepkistNetwork()
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void ConnectToPhotonSuccess()
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void ConnectionFailed(int failureType, string failureMessage)
	{
	}


	[MethodImpl(MethodImplOptions.NoInlining)]
	public void RecalcuatePages()
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void RoomListGotUpdated(bool forceRefresh)
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void NextPage()
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void PrevPage()
	{
	}

	/// <summary>
	/// The FilterPurpose argument lets one entry point handle several kinds of text.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public string Filter(string input, FilterPurpose purpose)
	{
		return default;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void DrawRoomList()
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void BackToMainMenu()
	{
	}




	[MethodImpl(MethodImplOptions.NoInlining)]
	public void CheckCreateRoomValid()
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void CheckJoinRoomValid()
	{
	}


	[MethodImpl(MethodImplOptions.NoInlining)]
	public void ToggleRoomVisible()
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void RedrawRoomVisible()
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnJoinLobbyFailed(JoinLobbyResult reason)
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnMaxPlayerInputChanged(string text)
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void MaxPlayersIncrease()
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void MaxPlayersDecrease()
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void CreateRoom()
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void JoinedOrCreatedRoomSuccess()
	{
	}




	/// <summary>
	/// Returns an IEnumerator so Unity can run it with StartCoroutine across several frames.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public IEnumerator StartGameCoroutine()
	{
		return null;
	}
}
