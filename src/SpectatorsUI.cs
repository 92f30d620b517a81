using UnityEngine;

/// <summary>
/// The list of spectators in the lobby; its display mode switches it on and off.
/// </summary>
public class SpectatorsUI : MonoBehaviour
{
	private static SpectatorsUI instance;

	public GameObject display;

	public static SpectatorsUI Get()
	{
		return instance;
	}

	private void Awake()
	{
		instance = this;
	}

	public void ToggleDisplayMode()
	{
		display.SetActive(!display.activeSelf);
	}
}
