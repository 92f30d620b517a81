using UnityEngine;

/// <summary>
/// The button manager of a player's results screen; while it is the one in use, every finish counts as the author medal.
/// </summary>
public class GUI_B_ButtonManager : MonoBehaviour
{
}
