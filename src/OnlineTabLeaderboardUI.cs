/*
 * Shows the full tab leaderboard, listing every lobby player across pages, ranked by best time or
 * by championship points. It subscribes in Start to result and leaderboard updates, removed in
 * Cleanup, and redraws on them only while open; OnOpen recomputes the page count before drawing.
 * Update turns pages with wraparound and switches the ranking mode.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using static Steam_TheAchiever;
using TMPro;
using UnityEngine;
using ZeepkistClient;
using ZeepkistNetworking;

public class OnlineTabLeaderboardUI : BaseUI
{
	[Header("References")]
	[SerializeField]
	public PauseHandler PauseHandler;

	[SerializeField]
	public List<GUI_OnlineLeaderboardPosition> leaderboard_tab_positions;

	[SerializeField]
	public TextMeshProUGUI timeLeftLeaderboard;

	[SerializeField]
	public TextMeshProUGUI playersLeaderboard;

	[SerializeField]
	public TextMeshProUGUI SwitchTooltip;

	[SerializeField]
	public TextMeshProUGUI Page;

	[Header("Inputs")]
	[SerializeField]
	public InputActionScriptableObject LeaderboardAction;

	[SerializeField]
	public InputActionScriptableObject EscapeAction;

	[SerializeField]
	public InputActionScriptableObject SwitchAction;

	[SerializeField]
	public InputActionScriptableObject MenuLeftAction;

	[SerializeField]
	public InputActionScriptableObject MenuRightAction;

	[SerializeField]
	public TextMeshProUGUI leaderboardTitle;


	/// <summary>
	/// False ranks by time, true by championship points.
	/// </summary>
	public bool drawChampionShipLeaderboard;

	public int currentPage;

	public int maxPages;

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Start()
	{
		ZeepkistNetwork.PlayerResultsChanged += OnPlayerResultsChanged;
		ZeepkistNetwork.LeaderboardUpdated += ClientRedrawLeaderBoard;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public override void OnOpen()
	{
		base.OnOpen();
		ReloadPages();
		DrawTabLeaderboard();
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public override void OnClose()
	{
		base.OnClose();
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public override void Cleanup()
	{
		ZeepkistNetwork.PlayerResultsChanged -= OnPlayerResultsChanged;
		ZeepkistNetwork.LeaderboardUpdated -= ClientRedrawLeaderBoard;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnPlayerResultsChanged(ZeepkistNetworkPlayer obj)
	{
		ClientRedrawLeaderBoard();
	}


	[MethodImpl(MethodImplOptions.NoInlining)]
	public void ClientRedrawLeaderBoard()
	{
		if (_isOpen)
		{
			ReloadPages();
			DrawTabLeaderboard();
		}
	}

	/// <summary>
	/// Left and right turn the pages, the switch action swaps times for championship points.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Update()
	{
		if (MenuLeftAction.negativeButtonDown || MenuRightAction.positiveButtonDown)
		{
			// Adding maxPages - 1 steps back one page without going negative: with 3 pages, left
			// from page 0 goes to 2 and right from 2 goes to 0. If both are pressed, right wins.
			currentPage = (currentPage + (MenuRightAction.positiveButtonDown ? 1 : maxPages - 1)) % maxPages;
			DrawTabLeaderboard();
		}
		if (SwitchAction.buttonDown)
		{
			drawChampionShipLeaderboard = !drawChampionShipLeaderboard;
			DrawTabLeaderboard();
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void ReloadPages()
	{
		// Pages follow the player count, not the board: 9 players in 4 rows give 3 pages, and no
		// players still give 1.
		maxPages = Mathf.Max(1, Mathf.CeilToInt(ZeepkistNetwork.PlayerList.Count / (float)leaderboard_tab_positions.Count));
		currentPage = Mathf.Clamp(currentPage, 0, maxPages - 1);
	}

	/// <summary>
	/// Every player of the lobby: by best time on the lobby's level (those without one last), or by championship
	/// points. A name links to the player's profile.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void DrawTabLeaderboard()
	{
		List<LeaderboardItem> board = ZeepkistNetwork.Leaderboard ?? new List<LeaderboardItem>();
		List<ZeepkistNetworkPlayer> players = ZeepkistNetwork.PlayerList;
		// Championship mode sorts by Champ, highest first. Time mode sorts by place on the board,
		// and every player missing from it gets board.Count, so they share the last place.
		players.Sort((a, b) => drawChampionShipLeaderboard ? b.Champ.CompareTo(a.Champ) : Rank(board, a).CompareTo(Rank(board, b)));
		leaderboardTitle.text = drawChampionShipLeaderboard ? "CHAMPIONSHIP" : "LEADERBOARD";
		// Example: 5 players in a lobby of 8 reads "5/8 players"; without a current lobby it reads
		// just "5 players".
		playersLeaderboard.text = players.Count + (ZeepkistNetwork.CurrentLobby != null ? "/" + ZeepkistNetwork.CurrentLobby.maxplayers : "") + " players";
		Page.text = (currentPage + 1) + "/" + maxPages;
		for (int i = 0; i < leaderboard_tab_positions.Count; i++)
		{
			int index = currentPage * leaderboard_tab_positions.Count + i;
			if (index >= players.Count)
			{
				// Empty slots still show their place number.
				leaderboard_tab_positions[i].Initialize(index + 1, "", "", null);
				continue;
			}
			ZeepkistNetworkPlayer player = players[index];
			int rank = Rank(board, player);
			leaderboard_tab_positions[i].thePlayer = player;
			// A rank equal to board.Count means no time, shown as "-".
			leaderboard_tab_positions[i].Initialize(index + 1, Filter(player.Username, FilterPurpose.player),
				drawChampionShipLeaderboard ? player.Champ + " pts" : rank < board.Count ? Appeaser.ConvertToRaceTime(board[rank].Time) : "-", null);
			// Wraps the filtered name in a TMP link whose ID is the Steam ID, the form
			// TMPOpenSteamProfile parses on a click.
			leaderboard_tab_positions[i].DrawLeaderboard(player.Steamid, "<link=" + player.Steamid + ">" + leaderboard_tab_positions[i].player_name.text + "</link>");
		}
	}

	private static int Rank(List<LeaderboardItem> board, ZeepkistNetworkPlayer player)
	{
		int rank = board.FindIndex(item => item.Id == player.Id);
		// Missing players map to board.Count, after every listed one.
		return rank < 0 ? board.Count : rank;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public string Filter(string input, FilterPurpose purpose)
	{
		return TheFilter.Filter(input, purpose);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void ClearLeaderboard()
	{
		foreach (GUI_OnlineLeaderboardPosition row in leaderboard_tab_positions)
		{
			// Place 0 and blank text for every row.
			row.Initialize(0, "", "", null);
		}
	}
}
