using System;
using TMPro;
using UnityEngine;

/// <summary>
/// The menu's single instance, holding the text entries that the menu types into; the flying
/// camera waits while they hold text.
/// </summary>
public class MenuManager : MonoBehaviour
{
	public static MenuManager Instance { get; set; }

	public InputEntry inputManager;

	public InputEntry inputManager3;

	public void Awake()
	{
		MenuManager.Instance = this;
	}

	/// <summary>
	/// One text box; Entry is its current text, empty when no box is linked.
	/// </summary>
	[Serializable]
	public class InputEntry
	{
		public TMP_InputField inputField;

		public string Entry
		{
			get { return this.inputField != null ? this.inputField.text : ""; }
		}
	}
}
