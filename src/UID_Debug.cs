/*
 * Every frame, rewrites the text with the block's UID, then one line per connector hub entry.
 */
using UnityEngine;
using TMPro;

public class UID_Debug : MonoBehaviour
{
    public TextMeshProUGUI debugger;

    public void Start()
    {
        debugger.text = "";
    }

    public void Update()
    {
        BlockProperties props = GetComponent<BlockProperties>();

        debugger.text = props.GetUID() + "\n";

        for (int x = 0; x < props.connectorHubs.Count; x++)
        {
            // A null entry prints "NONE"; otherwise the line shows how many hubs that hub's block
            // edit lists.
            if (props.connectorHubs[x] == null)
            {
                debugger.text += "NONE\n";
            }
            else
            {
                debugger.text += props.connectorHubs[x].GetConnectorBlockEdit().localConnectorHubs.Count + "\n";
            }
        }
    }
}
