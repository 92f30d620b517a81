using System.Runtime.CompilerServices;
using TMPro;
using UnityEngine;
using ZeepkistNetworking;

/// <summary>
/// Holds the latest server and vote-skip messages for the UI to read.
/// </summary>
public class ReceiveServerMessages : MonoBehaviour
{
	/// <summary>
	/// Both messages start as empty strings and both colours start as white, so the UI has valid
	/// values before anything arrives.
	/// </summary>
	public string serverMessage = "";
	public string voteskipMessage = "";
	public Color serverColor = Color.white;
	public Color voteskipColor = Color.white;
	/// <summary>
	/// A flag that marks new message content.
	/// </summary>
	public bool hasChanged;

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Start()
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnDestroy()
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Update()
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnLobbyMessageReceived(byte messageType, Color theColor, string theMessage)
	{
	}
}
