using UnityEngine;

/// <summary>
/// The exit manager of a player's results screen. inLevelComputedTime is set when the time was
/// computed inside the level rather than raced, so the results warn that it is not saved.
/// </summary>
public class GUI_Z_ExitManager : MonoBehaviour
{
	[SerializeField]
	private bool inLevelComputedTime;
}
