using System.Collections.Generic;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using ZeepkistClient;

/// <summary>
/// Runs a big and a small chat view, each with a holder of ChatLineOfText lines, an input object
/// and a text box.
/// </summary>
public class GUI_ChatGUI : MonoBehaviour
{
    [Header("Important")] //Important stuff
    public PlayerManager manager;

    [Header("Big Chat")] //Big Chat
    public GameObject bigChatsHolder; //holder of the messages

    public List<ChatLineOfText> bigChats; //The seperate messages
    public GameObject bigChatInput; //Just to turn it off
    public TextMeshProUGUI bigChatBox; //Input field to be set.

    [Header("Small Chat")] //Small Chat
    public GameObject smallChatsHolder; //holder of the message


    public List<ChatLineOfText> smallChats; //The seperate messages
    public GameObject smallChatInput; //Just to turn it off
    public TextMeshProUGUI smallChatBox; //Input field to be set.

    [Header("Small Chat Field")]
    public TextMeshProUGUI smallChatField;
    public TextMeshProUGUI bigChatField;

    [Header("Booleans")] //Bools.
    public bool allowedToChat = false;

    public bool currentlyTyping;

    public bool isWriting => currentlyTyping;

    public List<string> receivedChatList;
    public List<ulong> receivedChatIDs;

    public string currentMessage;
    public string caret;
    public string caret2;
    public bool caretYes;
    public float caretTicker;

    [Header("Cursor")]
    public int currentCursor = 0;
    public int previousCursor = 0;
    public Texture2D cursorRegular;
    public Texture2D cursorHover;


    [Header("Link Stuff")]
    public GraphicRaycaster Raycaster;

    /// <summary>
    /// GraphicRaycaster.Raycast takes a PointerEventData, and that object is built from an
    /// EventSystem, so both are kept for hover and click checks.
    /// </summary>
    public PointerEventData PointerEventData;

    public EventSystem EventSystem;

    public void Awake()
    {
    }

    //Does a UnityEngine.UI.GraphicRaycaster movement & click simulation. Made a regular method for the one time i wanted to call it from a TalkingFany.cs thingy
    public void DoManualMouseHover()
    {
    }

    public void ClearChat()
    {
    }

    public void OnEnable()
    {
    }

    public void OnDisable()
    {
    }

    /// <summary>
    /// Always returns false, so callers never see the chat as locked.
    /// </summary>
    public bool GetChatLocked()
    {
        return false;
    }

    //The actual chat filter. I can see why people made there own companies
    //Or at least their own website to advertise their filters on
    public string Filter(string input, Steam_TheAchiever.FilterPurpose purpose)
    {
        // Steam_TheAchiever.current must be set before any text is filtered; purpose chooses which
        // filter applies.
        return Steam_TheAchiever.current.GetFilteredString(purpose, input);
    }

    public void ReceiveNewChatMessage(ZeepkistNetworkPlayer player, string message)
    {
    }

    public void UpdateChatFields(string newMessage, ulong steamID)
    {
    }

    //self explanetory
    public void EnableBigBox()
    {
    }

    public void EnableSmallBox(bool disable_cursor)
    {
    }

    public void ExternalInvokeOnClick()
    {
    }

    //Main chat code. Also has ESC close support
    //Also does cursor stuff now
    public void Update()
    {
    }

}
