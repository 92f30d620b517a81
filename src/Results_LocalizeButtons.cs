/*
 * On each enable, fills the continue and restart labels through l2L, passing a 3D or non-3D button
 * key chosen by PlayerManager.Is3D.
 */
using UnityEngine;
using TMPro;

public class Results_LocalizeButtons : MonoBehaviour
{
	public PlayerManager manager;

	public TextMeshProUGUI continueButton;
	public TextMeshProUGUI retryButton;

	public void Awake()
	{
		manager = PlayerManager.Instance;
	}

	public void OnEnable()
	{
		string text = manager.Is3D() ? "Button_64_XYZ" : "Button_64_XYL";
		continueButton.text = l2L.Get("PauseMenu_continueButton", text);
		retryButton.text = l2L.Get("PauseMenu_restartButton", text);
	}
}
