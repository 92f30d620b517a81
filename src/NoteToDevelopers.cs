/*
 * Shows a free-text note in the inspector as a text area of 32 to 256 lines.
 */
using UnityEngine;

public class NoteToDevelopers : MonoBehaviour
{
    [TextArea(32,256)] public string Note;
}
