using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The online loading screen: its click-to-play screen and ready button.
/// </summary>
public class LoadingScreen : MonoBehaviour
{
	private static LoadingScreen instance;

	public GameObject LoadClickTrigger;
	public Button Button_Ready;
	public bool ClickToPlayScreenIsOn;

	public static LoadingScreen GetInstance()
	{
		if (instance == null)
			instance = FindObjectOfType<LoadingScreen>();
		return instance;
	}

	private void Awake()
	{
		instance = this;
	}
}
