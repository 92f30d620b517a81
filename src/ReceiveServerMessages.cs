/*
 * Buffers lobby messages from a static network event and passes them to the OnlineGameplayUI on
 * the same GameObject. The event handler only stores the latest text and color for each kind and
 * sets hasChanged. Update delivers both kinds together once the overlay can show them, so a
 * message that arrives during the end-of-round buffer appears after it.
 */
using System.Runtime.CompilerServices;
using TMPro;
using UnityEngine;
using ZeepkistNetworking;

public class ReceiveServerMessages : MonoBehaviour
{
	public string serverMessage = "";
	public string voteskipMessage = "";
	public Color serverColor = Color.white;
	public Color voteskipColor = Color.white;
	public bool hasChanged;

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Start()
	{
		ZeepkistClient.ZeepkistNetwork.LobbyMessageReceived += OnLobbyMessageReceived;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnDestroy()
	{
		ZeepkistClient.ZeepkistNetwork.LobbyMessageReceived -= OnLobbyMessageReceived;
	}

	/// <summary>
	/// New messages go to the online overlay when it may show them.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Update()
	{
		OnlineGameplayUI ui = GetComponent<OnlineGameplayUI>();
		// Without an OnlineGameplayUI on this object, nothing is ever delivered.
		if (!hasChanged || ui == null || !ui.CanShowServerMessages())
		{
			return;
		}
		hasChanged = false;
		ui.SetServerMessageText(serverMessage, serverColor);
		ui.SetVoteskipMessageText(voteskipMessage, voteskipColor);
	}

	/// <summary>
	/// Message type 1 is a vote-skip message, any other a server message.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnLobbyMessageReceived(byte messageType, Color theColor, string theMessage)
	{
		if (messageType == 1)
		{
			voteskipMessage = theMessage;
			voteskipColor = theColor;
		}
		else
		{
			serverMessage = theMessage;
			serverColor = theColor;
		}
		hasChanged = true;
	}
}
