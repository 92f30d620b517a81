using UnityEngine;

/// <summary>
/// Switches the online HUD's chat between its big and small display.
/// </summary>
public class DisplayController : MonoBehaviour
{
	private static DisplayController instance;

	public GameObject bigChat;
	public GameObject smallChat;

	public static DisplayController Get()
	{
		return instance;
	}

	private void Awake()
	{
		instance = this;
	}

	public void ToggleChatDisplayMode()
	{
		bool big = !bigChat.activeSelf;
		bigChat.SetActive(big);
		smallChat.SetActive(!big);
	}
}
