using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using static Steam_TheAchiever;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using ZeepkistClient;

/// <summary>
/// A BaseUI with two chat layouts, big and small, each with its own holder, lines, input and text
/// box.
/// </summary>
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

	/// <summary>
	/// The big and small chat line lists are separate collections, so each layout keeps its own set
	/// of lines.
	/// </summary>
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

	/// <summary>
	/// receivedChatList and receivedChatIDs are two separate lists, one holding message text and
	/// one holding Steam IDs.
	/// </summary>
	public List<string> receivedChatList;

	public List<ulong> receivedChatIDs;

	/// <summary>
	/// caret and caret2 are two caret strings; caretYes and caretTicker hold the blink state and
	/// its timer.
	/// </summary>
	public string caret;
	public string caret2;
	public bool caretYes;
	public float caretTicker;

	/// <summary>
	/// These fields are static, so every OnlineChatUI instance shares them and they outlive any
	/// single instance.
	/// </summary>
	public static string currentMessage;
	public static bool wasTyping;

	/// <summary>
	/// Raised when the chat box opens or closes, and when a message is entered.
	/// </summary>
	public event Action<bool> OnChatToggleEvent;
	public event Action<string> OnEnterChatMessageEvent;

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
	public void DoManualMouseHover()
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void ClearChat()
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnEnable()
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnDisable()
	{
	}

	/// <summary>
	/// Returns a bool that reports whether chat input is locked.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public bool GetChatLocked()
	{
		return default;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void UpdateChatFields(string newMessage, ulong steamID)
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void EnableBigBox()
	{
	}

	/// <summary>
	/// The flag controls whether the cursor is turned off when switching to the small box.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void EnableSmallBox(bool disable_cursor)
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void ExternalInvokeOnClick()
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public string Filter(string input, FilterPurpose purpose)
	{
		return default;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void GetChatMessage(ZeepkistChatMessage chatMessage)
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void SendChatMessage(string message)
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Update()
	{
	}
}
