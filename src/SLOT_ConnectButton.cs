/*
 * Drives one connect slot for a flank (nr) of the block the inspector bridge shows. Every frame
 * UpdateText lists the blocks that the flank's connector leads to and sets the toggle to whether
 * the connector tool holds that connector. A user switching the toggle on hands the connector to
 * the tool; the slot's hotkey flips the toggle. SetBridge must run before Update, since UpdateText
 * reads the bridge's block. holdUpDontInvokeAnything marks toggle changes made by code so
 * ChangeValue skips them.
 */
using System.Linq;
using UnityEngine;
using TMPro;
using UnityEngine.UI;
using System.Runtime.CompilerServices;

public partial class SLOT_ConnectButton : MonoBehaviour
{
    public LEV_LevelEditorCentral central;
    public RectTransform rectTransform;
    public LEV_InspectorBridge bridge;
    public int nr; // 0 to 3 mapped to flanks left, top, right, bottom
    public TextMeshProUGUI label;
    public TextMeshProUGUI buttonText;
    public TextMeshProUGUI number;
    public Toggle ourToggle;
    public UnityEngine.Events.UnityAction<int> Action_BridgeUpdateForced;
    /// <summary>
    /// True while code sets the toggle, so the resulting value-changed call is skipped.
    /// </summary>
    public bool holdUpDontInvokeAnything = false;

    public LEV_HotkeyButton hotkey;

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Awake()
    {
        GetCentral();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void GetCentral()
    {
        // The editor object is found by its "LevelEditor" tag only if no central was assigned.
        if (central == null)
        {
            GameObject levelEditorObject = GameObject.FindGameObjectWithTag("LevelEditor");
            if (levelEditorObject != null)
            {
                central = levelEditorObject.GetComponent<LEV_LevelEditorCentral>();
            }
        }
        if (hotkey == null)
        {
            hotkey = GetComponent<LEV_HotkeyButton>();
        }
    }

    /// <summary>
    /// The block's connector on this slot's flank.
    /// </summary>
    public Connector_Base GetConnector()
    {
        // Gives null when no connector on the block has an ID equal to nr.
        return bridge.GetBlockProperties().GetComponentsInChildren<Connector_Base>().FirstOrDefault(connector => connector.GetConnectorID() == nr);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SetBridge(LEV_InspectorBridge theBridge)
    {
        bridge = theBridge;
        GetCentral();

        if (ourToggle != null)
        {
            ourToggle.onValueChanged.AddListener(ChangeValue);
        }

        UpdateHotkey();
        UpdateText();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void UpdateText()
    {
        // The button names the blocks that the flank's connector leads to, and the toggle is on while the connector
        // tool holds the connector.
        Connector_Base connector = GetConnector();
        // Connections whose target UID matches no block are dropped; targets "Ramp" and "Loop"
        // show "Ramp, Loop", none shows "Connect".
        string[] targets = connector.outgoingConnections.Select(connection => central.blocks.Find(block => block.UID == connection.targetUID))
            .Where(block => block != null).Select(block => block.bridge.localizedName).ToArray();
        buttonText.text = targets.Length > 0 ? string.Join(", ", targets) : "Connect";
        // Setting isOn raises onValueChanged, and the flag keeps ChangeValue from acting on it.
        holdUpDontInvokeAnything = true;
        ourToggle.isOn = central.GetComponent<LEV_ConnectorTool>().currentlyGrabbedConnector == connector;
        holdUpDontInvokeAnything = false;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void ExternalBridgeUpdate(int which)
    {
        if (which == nr)
        {
            holdUpDontInvokeAnything = true;

            UpdateText();
            holdUpDontInvokeAnything = false;
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void UpdateHotkey()
    {
        if (hotkey != null)
        {

            // Each flank from 0 to 3 registers handleMe with its own arguments; any other nr
            // leaves the hotkey unset.
            if (nr == 0)
            {
                hotkey.setupHotkey(true, 15, 3, handleMe, -1, true);
            }
            if (nr == 2)
            {
                hotkey.setupHotkey(true, 15, 4, handleMe, 1, true);
            }
            if (nr == 1)
            {
                hotkey.setupHotkey(true, 15, 1, handleMe, -1, true);
            }
            if (nr == 3)
            {
                hotkey.setupHotkey(true, 15, 2, handleMe, 1, true);
            }
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SetLabelText(string text, string numberText, string button)
    {
        label.text = text;
        number.text = numberText;
        buttonText.text = button;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Update()

    {
        // Refreshing each frame keeps the text and toggle in step with connections and tool
        // changes made elsewhere.
        UpdateText();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void ChangeValue(bool value)
    {
        // Calls raised by code return here; switching off does nothing below, so only switching on
        // reaches the tool.
        if (holdUpDontInvokeAnything == true)
        {
            return;
        }
        // Pressed, the connector tool takes the flank's connector: a click on another block's connector joins them.
        if (value)
        {
            central.GetComponent<LEV_ConnectorTool>().SelectedAConnector(GetConnector());
        }
    }

    /// <summary>
    /// Runs when this slot's hotkey is pressed: it flips the toggle as a click would.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void handleMe()
    {
        if (ourToggle != null)
        {
            // Flipping isOn raises ChangeValue, which passes the connector to the tool only when
            // the new value is on.
            ourToggle.isOn = !ourToggle.isOn;
        }
    }
}
