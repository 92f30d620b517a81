using System.Collections.Generic;
using System.Runtime.CompilerServices;
using static Steam_TheAchiever;
using TMPro;
using UnityEngine;
using ZeepkistClient;

/// <summary>
/// Full-screen tab leaderboard that is paged with the left and right menu actions.
/// </summary>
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
	/// Chooses between the championship leaderboard and the normal one.
	/// </summary>
	public bool drawChampionShipLeaderboard;

	/// <summary>
	/// currentPage is the page being shown; maxPages is the number of pages available.
	/// </summary>
	public int currentPage;

	public int maxPages;

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Start()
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

	/// <summary>
	/// Overrides the Cleanup hook that BaseUI provides.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public override void Cleanup()
	{
	}

	/// <summary>
	/// Takes the player whose results changed.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnPlayerResultsChanged(ZeepkistNetworkPlayer obj)
	{
	}


	[MethodImpl(MethodImplOptions.NoInlining)]
	public void ClientRedrawLeaderBoard()
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Update()
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void ReloadPages()
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void DrawTabLeaderboard()
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public string Filter(string input, FilterPurpose purpose)
	{
		return default;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void ClearLeaderboard()
	{
	}
}
