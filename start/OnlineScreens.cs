// The host's part for the online screens. In the loading scene: the server settings asset that the PlayerManager holds
// (its address from the settings GAME_SERVER_IP and GAME_SERVER_PORT, else this machine and the game server stand-in's
// default port), the version asset whose build the connection sends, and the lobby playlist holder that lives on with
// the PlayerManager. In the main menu: the online lobby screen (LobbyManager) with its connection, lobby list, create
// room and join room menus.
using System;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using static Start.SceneParts;

namespace Start
{
    /// <summary>
    /// Supplies online objects in two steps. Boot, given the PlayerManager, creates the server
    /// settings and version assets at runtime and adds a LevelSelectHolder to its object. Create
    /// builds the hidden lobby screen under a canvas and returns its LobbyManager. OnlineRaceParts
    /// also calls Create and then changes the refresh flag and activates the panel, so the defaults
    /// set here are the main menu's.
    /// </summary>
    public static class OnlineScreens
    {
        /// <summary>
        /// The port used when GAME_SERVER_PORT is unset or not an integer.
        /// </summary>
        public const int DefaultPort = 7777;

        public static void Boot(PlayerManager playerManager)
        {
            var settings = ScriptableObject.CreateInstance<ServerSettingsScriptableObject>();
            settings.name = "ServerSettings";
            string ip = Environment.GetEnvironmentVariable("GAME_SERVER_IP");
            // An unset or empty GAME_SERVER_IP both take the fallback.
            settings.OfficialIP = string.IsNullOrEmpty(ip) ? "127.0.0.1" : ip;
            // TryParse fails on null as well as on text like "abc", so an unset variable and a bad
            // value both give 7777, while "9000" gives 9000.
            settings.OfficialPort = int.TryParse(Environment.GetEnvironmentVariable("GAME_SERVER_PORT"), out int port) ? port : DefaultPort;
            playerManager.serverSettingsReference = settings;

            var version = ScriptableObject.CreateInstance<VersionScriptableObject>();
            version.name = "VersionSO";
            // int.Parse throws FormatException unless Application.version is a plain integer such
            // as "42". A value like "1.2" stops Boot here, before the holder is added.
            version.build = int.Parse(Application.version);
            playerManager.version = version;

            // The holder goes on the PlayerManager's own object, so it lives as long as that
            // object does.
            playerManager.gameObject.AddComponent<LevelSelectHolder>();
        }

        public static LobbyManager Create(Transform canvas)
        {
            var lobby = Panel("OnlineLobby", canvas, false).gameObject.AddComponent<LobbyManager>();
            lobby.escapeInput = Assets.Escape;
            // This is true for the main menu; the race scene sets it to false after Create
            // returns.
            lobby.firstloadAutomaticRefresh = true;
            lobby.hostOptionsTrigger = Panel("HostOptions", lobby.transform).gameObject;

            Transform connection = Panel("ConnectionMenu", lobby.transform);
            lobby.menu_connection = connection.gameObject;
            lobby.connection_text = (TextMeshProUGUI)Text("ConnectionText", connection);
            lobby.connection_loadingbar = UI<Image>("LoadingBar", connection);
            lobby.connection_apenstaartje = UI<Image>("Apenstaartje", connection);
            // The rotation component goes on the same object as the image it turns.
            lobby.apendraaier = lobby.connection_apenstaartje.gameObject.AddComponent<RotateLocalAxis>();

            Transform list = Panel("LobbyMenu", lobby.transform, false);
            lobby.menu_lobby = list.gameObject;
            lobby.lobby_funinfo = (TextMeshProUGUI)Text("FunInfo", list);
            lobby.roomListItems = new List<LobbyRoomListItem>();
            // Five room rows, Room0 to Room4, are numbered from zero, unlike the race scene's
            // rows.
            for (int i = 0; i < 5; i++)
            {
                lobby.roomListItems.Add(Room(i, list, lobby));
            }
            Button("PrevPage", list, "<", lobby.PrevPage);
            lobby.lobby_pagecounter = (TextMeshProUGUI)Text("PageCounter", list);
            Button("NextPage", list, ">", lobby.NextPage);
            // Refresh passes true to RoomListGotUpdated, the only handler here that is given an
            // argument.
            Button("Refresh", list, "Refresh", () => lobby.RoomListGotUpdated(true));
            lobby.lobby_create = Button("Create", list, "Create lobby", lobby.GoToCreateRoom);
            lobby.lobby_join = Button("JoinByID", list, "Join by ID", lobby.GoToJoinRoom);
            lobby.lobby_cancel = Button("Back", list, "Back", lobby.BackToMainMenu);

            Transform create = Panel("CreateRoomMenu", lobby.transform, false);
            lobby.menu_createRoom = create.gameObject;
            lobby.createRoom_roomInputName = UI<TMP_InputField>("RoomName", create);
            // Editing the room name reruns the create check when the edit ends, as the room ID
            // does for the join check below.
            lobby.createRoom_roomInputName.onEndEdit.AddListener(text => lobby.CheckCreateRoomValid());
            Button("MaxPlayersDecrease", create, "-", lobby.MaxPlayersDecrease);
            lobby.createRoom_maxPlayerInput = UI<TMP_InputField>("MaxPlayers", create);
            lobby.createRoom_maxPlayerInput.onEndEdit.AddListener(lobby.OnMaxPlayerInputChanged);
            Button("MaxPlayersIncrease", create, "+", lobby.MaxPlayersIncrease);
            // Only the private toggle's image is stored. The on and off sprites are handed over
            // beside it, and the room starts visible.
            lobby.createRoom_roomPrivateToggle = Button("RoomPrivate", create, "Private", lobby.ToggleRoomVisible).buttonImage;
            lobby.on = Resources.Load<Sprite>("ToggleOn");
            lobby.off = Resources.Load<Sprite>("ToggleOff");
            lobby.isRoomVisible = true;
            lobby.createRoom_createButton = Button("CreateRoom", create, "Create", lobby.CreateRoom);
            lobby.createRoom_cancel = Button("CancelCreate", create, "Back", lobby.GoToLobbyFromCreate);

            Transform join = Panel("JoinRoomMenu", lobby.transform, false);
            lobby.menu_joinRoom = join.gameObject;
            lobby.joinRoom_roomInputID = UI<TMP_InputField>("RoomID", join);
            lobby.joinRoom_roomInputID.onEndEdit.AddListener(text => lobby.CheckJoinRoomValid());
            lobby.joinRoom_joinButton = Button("JoinRoomID", join, "Join", lobby.JoinRoomCustomID);
            lobby.joinRoom_cancel = Button("CancelJoin", join, "Back", lobby.GoToLobbyFromJoin);
            return lobby;
        }

        // A row of the lobby list: its name and player count, and its join button.
        static LobbyRoomListItem Room(int i, Transform list, LobbyManager lobby)
        {
            // Each row holds the lobby and binds its join button to its own JoinRoom. The enabled
            // pair of background colours is light and the disabled pair dark grey.
            var room = UI<LobbyRoomListItem>("Room" + i, list);
            room.lobby = lobby;
            room.background = room.gameObject.AddComponent<Image>();
            room.roomName = (TextMeshProUGUI)Text("Name", room.transform);
            room.roomPlayers = (TextMeshProUGUI)Text("Players", room.transform);
            room.joinButton = Button("JoinRoom" + i, room.transform, "Join", room.JoinRoom);
            room.backgroundEnabled0 = new Color(0.9f, 0.9f, 0.9f);
            room.backgroundEnabled1 = Color.white;
            room.backgroundDisabled0 = new Color(0.4f, 0.4f, 0.4f);
            room.backgroundDisabled1 = new Color(0.5f, 0.5f, 0.5f);
            return room;
        }
    }
}
