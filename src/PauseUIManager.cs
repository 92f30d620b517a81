using TMPro;
using UnityEngine;

/// <summary>
/// The editor's pause screen; its title shows the name of the level being edited.
/// </summary>
public class PauseUIManager : MonoBehaviour
{
	public static PauseUIManager instance;

	public TextMeshProUGUI titleText;

	public void Awake()
	{
		instance = this;
	}

	public void UpdateTitleText()
	{
		titleText.text = DataContainer.level.title;
	}
}
