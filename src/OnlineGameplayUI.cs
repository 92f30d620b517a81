/*
 * Runs the online part of the race overlay: the level name, a short in-game leaderboard with the
 * local player's place, the server and vote-skip message texts, and the key that toggles the tab
 * leaderboard. Awake shows the online part only when a client exists and subscribes to
 * leaderboard, player and game-state events, which OnDestroy removes; each leaderboard or player
 * change redraws the rows. ReceiveServerMessages checks CanShowServerMessages before it sets the
 * message texts.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using static Steam_TheAchiever;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using ZeepkistClient;
using ZeepkistNetworking;

public class OnlineGameplayUI : BaseUI
{
	[Header("References")]
	[SerializeField]
	public LevelScriptableObject GlobalLevel;

	[SerializeField]
	public GameObject Gameplay;

	[SerializeField]
	public GameObject EndRoundBuffer;

	[SerializeField]
	public GameObject EndRoundTooltips;

	[SerializeField]
	public TMP_Text RoundOverText;

	[SerializeField]
	public TMP_Text PodiumLevelText;

	[SerializeField]
	public TMP_Text GameLevelText;

	[SerializeField]
	public TMP_Text TimeLeftText;

	[SerializeField]
	public TMP_Text PodiumLeaderboardText;

	[SerializeField]
	public Image PodiumLoadingBar;

	[SerializeField]
	public PlayerScreensUI PlayerScreensUI;

	[SerializeField]
	public InputActionScriptableObject LeaderboardAction;

	[SerializeField]
	public OnlineTabLeaderboardUI OnlineTabLeaderboard;

	public SpectatorCameraUI spectatorUI;

	[SerializeField]
	public OnlineChatUI ChatUI;

	[SerializeField]
	public TMP_Text voteskipText;
	[SerializeField]
	public TMP_Text serverMessageText;
	[SerializeField]
	public TMP_Text voteskipText_alternate;
	[SerializeField]
	public TMP_Text serverMessageText_alternate;

	public GameObject tooltips;
	public bool showTooltip;
	[SerializeField]
	public InputActionScriptableObject ToggleTooltipsAction;

	[Header("Leaderboard")]
	[SerializeField]
	public List<GUI_OnlineLeaderboardPosition> leaderboard_ingame_positions;

	[SerializeField]
	public GUI_OnlineLeaderboardPosition leaderboard_your_position;

	/// <summary>
	/// Time.realtimeSinceStartup at the last lobby game-state change, so the time scale doesn't
	/// affect it.
	/// </summary>
	public float TimeOfGameStateChange;

	/// <summary>
	/// Called when loading the level ends.
	/// </summary>
	public Action callback = delegate { };

	/// <summary>
	/// AreWeReady: the online level may start; back: the player backed out of loading.
	/// </summary>
	public bool AreWeReady;
	public bool back;

	/// <summary>
	/// The overlay's online part shows only when connected to a lobby; it follows the lobby's leaderboard and players.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public override void Awake()
	{
		base.Awake();
		// Decided once, in Awake; Update does nothing while this stays hidden.
		Gameplay.SetActive(ZeepkistNetwork.NetworkClient != null);
		ZeepkistNetwork.LeaderboardUpdated += DrawIngameLeaderboard;
		ZeepkistNetwork.PlayerConnected += OnPlayerJoinedOrLeft;
		ZeepkistNetwork.PlayerDisconnected += OnPlayerJoinedOrLeft;
		ZeepkistNetwork.LobbyGameStateChanged += OnGameStateChanged;
		// Drawn once now so the rows aren't empty before the first update event.
		DrawIngameLeaderboard();
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public override void OnOpen()
	{
		base.OnOpen();
		DrawIngameLeaderboard();
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public override void OnClose()
	{
		OnlineTabLeaderboard.Close();
		base.OnClose();
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public override void OnDestroy()
	{
		ZeepkistNetwork.LeaderboardUpdated -= DrawIngameLeaderboard;
		ZeepkistNetwork.PlayerConnected -= OnPlayerJoinedOrLeft;
		ZeepkistNetwork.PlayerDisconnected -= OnPlayerJoinedOrLeft;
		ZeepkistNetwork.LobbyGameStateChanged -= OnGameStateChanged;
		base.OnDestroy();
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void SetServerMessageText(string text, Color color)
	{
		// The chained assignment writes the same text and color to both the main and the alternate
		// label.
		serverMessageText.text = serverMessageText_alternate.text = text;
		serverMessageText.color = serverMessageText_alternate.color = color;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void SetVoteskipMessageText(string text, Color color)
	{
		voteskipText.text = voteskipText_alternate.text = text;
		voteskipText.color = voteskipText_alternate.color = color;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnGameStateChanged()
	{
		TimeOfGameStateChange = Time.realtimeSinceStartup;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnPlayerJoinedOrLeft(ZeepkistNetworkPlayer obj)
	{
		DrawIngameLeaderboard();
	}

	/// <summary>
	/// The level's name; the leaderboard action opens and closes the tab leaderboard.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Update()
	{
		if (!Gameplay.activeSelf)
		{
			return;
		}
		// Rewritten each frame; empty while no level data is loaded.
		GameLevelText.text = LevelData.LevelDataArray != null ? Filter(LevelData.LevelDataArray.LevelName, FilterPurpose.level) : "";
		if (LeaderboardAction.buttonDown)
		{
			// Toggles according to the tab leaderboard's own open flag.
			OnlineTabLeaderboard.SetVisibility(!OnlineTabLeaderboard._isOpen);
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public bool CanShowServerMessages()
	{
		// Messages wait while the end-of-round buffer is up, and ReceiveServerMessages holds them
		// until this turns true.
		return Gameplay.activeSelf && !EndRoundBuffer.activeSelf;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public string Filter(string input, FilterPurpose purpose)
	{
		return TheFilter.Filter(input, purpose);
	}

	/// <summary>
	/// The best times of the lobby's level from the top, and the local player's place.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void DrawIngameLeaderboard()
	{
		// A null leaderboard is drawn as empty.
		List<LeaderboardItem> board = ZeepkistNetwork.Leaderboard ?? new List<LeaderboardItem>();
		for (int i = 0; i < leaderboard_ingame_positions.Count; i++)
		{
			GUI_OnlineLeaderboardPosition row = leaderboard_ingame_positions[i];
			// Row i shows place i+1; rows past the end of the board keep their place number, with
			// a blank name and time.
			row.Initialize(i + 1, i < board.Count ? Filter(board[i].Username, FilterPurpose.player) : "", i < board.Count ? Appeaser.ConvertToRaceTime(board[i].Time) : "", null);
		}
		// Example: a local player third on the board gives index 2 and place 3. A player not on
		// the board, or no local player at all, gives -1, which draws place 0 with blank text.
		int yours = ZeepkistNetwork.LocalPlayer == null ? -1 : board.FindIndex(item => item.Id == ZeepkistNetwork.LocalPlayer.Id);
		leaderboard_your_position.Initialize(yours + 1, yours >= 0 ? Filter(board[yours].Username, FilterPurpose.player) : "", yours >= 0 ? Appeaser.ConvertToRaceTime(board[yours].Time) : "", null);
	}
}
