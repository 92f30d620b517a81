/*
 * Opens the main menu when the scene starts and shows the mod panel if hasMod is set; the panel
 * then hides at the current player's first A button press.
 */
using System.Runtime.CompilerServices;
using TMPro;
using UnityEngine;

public class OpenUIOnStart : MonoBehaviour
{
	[SerializeField]
	public MainMenuUI UI;

	[Header("Mod Panel")]
	public GameObject modPanel;

	public TextMeshProUGUI modText;

	public bool hasMod;

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Start()
	{
		UI.OpenMainMenu(false);
		modPanel.SetActive(hasMod);
	}

	/// <summary>
	/// The mod panel closes at the player's next button press.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Update()
	{
		if (modPanel.activeSelf && InputPlayerScriptableObject.currentPlayer.GetCurrentInputState().ButtonA)
		{
			modPanel.SetActive(false);
		}
	}
}
