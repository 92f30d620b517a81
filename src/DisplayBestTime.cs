/*
 * Holds block properties, the game master, a text label and a flag.
 */
using UnityEngine;
using TMPro;

public class DisplayBestTime : MonoBehaviour
{
    public BlockProperties properties;

    public GameMaster master;

    public TextMeshPro timeText;

    public bool did;
}
