using UnityEngine;

/// <summary>
/// Shows or hides the game-view UI, so a screenshot is taken without it.
/// </summary>
public static class NormalHover
{
	public static bool gameViewUIShown = true;

	public static void ToggleGameViewUI(bool show)
	{
		gameViewUIShown = show;
		foreach (Canvas canvas in Object.FindObjectsOfType<Canvas>())
		{
			canvas.enabled = show;
		}
	}
}
