/*
 * Runs the lobby chat in two layouts: a small one that is always shown, and a big one with an
 * input that opens for typing. Received lines, unless their sender's Steam ID is muted, are kept
 * with their sender IDs in two parallel lists capped at the big layout's line count, and
 * UpdateChatFields redraws both layouts from them. The chat action opens the big box when chat
 * isn't locked; cancelling or sending a line returns to the small one, and OnChatToggleEvent is
 * raised on each change.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using static Steam_TheAchiever;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using ZeepkistClient;

public class OnlineChatUI : BaseUI
{
	[Header("References")]
	[SerializeField]
	public PauseHandler PauseHandler;

	[Header("Input")]
	[SerializeField]
	public InputActionScriptableObject ChatAction;

	[SerializeField]
	public InputActionScriptableObject CancelAction;

	[Header("Settings")]
	[SerializeField]
	public GameSettingsScriptableObject GameSettings;

	[Header("Big Chat")]
	[SerializeField]
	public GameObject bigChatsHolder;

	[SerializeField]
	public List<ChatLineOfText> bigChats;

	[SerializeField]
	public GameObject bigChatInput;

	[SerializeField]
	public TextMeshProUGUI bigChatBox;

	[Header("Small Chat")]
	[SerializeField]
	public GameObject smallChatsHolder;

	[SerializeField]
	public List<ChatLineOfText> smallChats;

	[SerializeField]
	public GameObject smallChatInput;

	[SerializeField]
	public TextMeshProUGUI smallChatBox;

	[Header("Small Chat Field")]
	[SerializeField]
	public TextMeshProUGUI smallChatField;

	[SerializeField]
	public TextMeshProUGUI bigChatField;

	[Header("Booleans")]
	[SerializeField]
	public bool allowedToChat;

	[SerializeField]
	public bool currentlyTyping;

	[SerializeField]
	public PointerEventData PointerEventData;

	[SerializeField]
	public EventSystem EventSystem;

	public List<string> receivedChatList;

	/// <summary>
	/// Same length and order as receivedChatList: entry i is the sender of line i.
	/// </summary>
	public List<ulong> receivedChatIDs;

	public string caret;
	public string caret2;
	public bool caretYes;
	public float caretTicker;

	/// <summary>
	/// Static, so every instance shares it; it is cleared on Awake, on send and on cancel.
	/// </summary>
	public static string currentMessage;
	public static bool wasTyping;

	/// <summary>
	/// Raised when the chat box opens or closes, and when a message is entered.
	/// </summary>
	public event Action<bool> OnChatToggleEvent;
	/// <summary>
	/// Raised with the untrimmed text just before a line that isn't blank is sent.
	/// </summary>
	public event Action<string> OnEnterChatMessageEvent;

	[MethodImpl(MethodImplOptions.NoInlining)]
	public override void Awake()
	{
		base.Awake();
		receivedChatList = new List<string>();
		receivedChatIDs = new List<ulong>();
		currentMessage = "";
		// Starts in the small layout; since currentlyTyping is false, no toggle event is raised.
		EnableSmallBox(false);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public override void OnOpen()
	{
		base.OnOpen();
		EnableSmallBox(false);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public override void OnClose()
	{
		EnableSmallBox(false);
		base.OnClose();
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void DoManualMouseHover()
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void ClearChat()
	{
		receivedChatList.Clear();
		receivedChatIDs.Clear();
		// null adds nothing, so this only redraws both layouts empty.
		UpdateChatFields(null, 0);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnEnable()
	{
		// Subscribed only while enabled, so a disabled chat misses lines instead of storing them.
		ZeepkistNetwork.ChatMessageReceived += GetChatMessage;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnDisable()
	{
		ZeepkistNetwork.ChatMessageReceived -= GetChatMessage;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public bool GetChatLocked()
	{
		// Locked when chatting isn't allowed or the game is paused.
		return !allowedToChat || PauseHandler.IsPaused;
	}

	/// <summary>
	/// Adds the line (none with a null message) and redraws both layouts: each shows the newest lines that fit it.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void UpdateChatFields(string newMessage, ulong steamID)
	{
		if (newMessage != null)
		{
			receivedChatList.Add(newMessage);
			receivedChatIDs.Add(steamID);
			// Capped at the big layout's line count: with 8 big lines, a ninth message drops the
			// oldest.
			if (receivedChatList.Count > bigChats.Count)
			{
				receivedChatList.RemoveAt(0);
				receivedChatIDs.RemoveAt(0);
			}
		}
		foreach (List<ChatLineOfText> lines in new[] { bigChats, smallChats })
		{
			for (int i = 0; i < lines.Count; i++)
			{
				int index = receivedChatList.Count - lines.Count + i;
				lines[i].chatline.text = index >= 0 ? receivedChatList[index] : "";
				lines[i].steamID = index >= 0 ? receivedChatIDs[index] : 0;
			}
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void EnableBigBox()
	{
		currentlyTyping = true;
		wasTyping = true;
		smallChatsHolder.SetActive(false);
		smallChatInput.SetActive(false);
		bigChatsHolder.SetActive(true);
		bigChatInput.SetActive(true);
		if (EventSystem != null)
		{
			// Focuses the input so typing goes straight into it.
			EventSystem.SetSelectedGameObject(bigChatInput);
		}
		OnChatToggleEvent?.Invoke(true);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void EnableSmallBox(bool disable_cursor)
	{
		// Only an actual close raises the toggle event, so the calls from Awake, OnOpen and
		// OnClose stay silent while not typing.
		bool wasOpen = currentlyTyping;
		currentlyTyping = false;
		bigChatsHolder.SetActive(false);
		bigChatInput.SetActive(false);
		smallChatsHolder.SetActive(true);
		smallChatInput.SetActive(true);
		if (disable_cursor)
		{
			Cursor.visible = false;
		}
		if (wasOpen)
		{
			OnChatToggleEvent?.Invoke(false);
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void ExternalInvokeOnClick()
	{
		if (!GetChatLocked())
		{
			EnableBigBox();
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public string Filter(string input, FilterPurpose purpose)
	{
		return TheFilter.Filter(input, purpose);
	}

	/// <summary>
	/// A line from the lobby, unless its sender is muted here.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void GetChatMessage(ZeepkistChatMessage chatMessage)
	{
		if (TheAchiever.Master.MutedSteamIDs != null && TheAchiever.Master.MutedSteamIDs.Contains(chatMessage.Player.Steamid))
		{
			return;
		}
		// Both the name and the text pass the filter before being stored.
		UpdateChatFields(Filter(chatMessage.Player.Username, FilterPurpose.player) + ": " + Filter(chatMessage.Message, FilterPurpose.chat), chatMessage.Player.Steamid);
	}

	/// <summary>
	/// The typed line (the chat input's end of edit) goes to the lobby, which sends it back to every player.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void SendChatMessage(string message)
	{
		if (!currentlyTyping)
		{
			return;
		}
		// Blank lines, and any line sent without a client, aren't sent, but the box still closes.
		// Lines that are sent go out trimmed.
		if (!string.IsNullOrWhiteSpace(message) && ZeepkistNetwork.NetworkClient != null)
		{
			OnEnterChatMessageEvent?.Invoke(message);
			ZeepkistNetworking.NetworkClientSender.SendChatMessage(ZeepkistNetwork.NetworkClient, message.Trim());
		}
		currentMessage = "";
		EnableSmallBox(true);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Update()
	{
		// Opening needs the chat action while chat isn't locked; cancel while typing drops the
		// unsent text, closes the box and hides the cursor.
		if (!currentlyTyping && ChatAction.buttonDown && !GetChatLocked())
		{
			EnableBigBox();
		}
		else if (currentlyTyping && CancelAction.buttonDown)
		{
			currentMessage = "";
			EnableSmallBox(true);
		}
	}
}
