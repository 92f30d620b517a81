using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using static Steam_TheAchiever;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using ZeepkistClient;
using ZeepkistNetworking;

/// <summary>
/// In-round overlay that brings together the leaderboard, chat, spectator UI and server messages.
/// </summary>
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

	/// <summary>
	/// Each message has a main text field and an alternate one.
	/// </summary>
	[SerializeField]
	public TMP_Text voteskipText;
	[SerializeField]
	public TMP_Text serverMessageText;
	[SerializeField]
	public TMP_Text voteskipText_alternate;
	[SerializeField]
	public TMP_Text serverMessageText_alternate;

	/// <summary>
	/// showTooltip holds the current tooltip state, which is switched by ToggleTooltipsAction.
	/// </summary>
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
	/// The time recorded when the game state last changed.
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

	[MethodImpl(MethodImplOptions.NoInlining)]
	public override void Awake()
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public override void OnOpen()
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public override void OnClose()
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public override void OnDestroy()
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void SetServerMessageText(string text, Color color)
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void SetVoteskipMessageText(string text, Color color)
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnGameStateChanged()
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnPlayerJoinedOrLeft(ZeepkistNetworkPlayer obj)
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Update()
	{
	}

	/// <summary>
	/// Returns a bool that reports whether server messages may be shown.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public bool CanShowServerMessages()
	{
		return default;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public string Filter(string input, FilterPurpose purpose)
	{
		return default;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void DrawIngameLeaderboard()
	{
	}
}
