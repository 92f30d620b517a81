using UnityEngine;

/// <summary>
/// Turns photo mode on and off when its key is pressed.
/// </summary>
public class PhotoModeHandler : MonoBehaviour
{
	public static PhotoModeHandler instance;

	public bool photoModeActive;

	public void Awake()
	{
		instance = this;
	}

	public void CheckForActivate()
	{
		photoModeActive = !photoModeActive;
	}
}
