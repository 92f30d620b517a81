using System.Runtime.CompilerServices;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class SLOT_v18_Toggle : SLOT_v18
{
	[Header("Components")]
	[SerializeField]
	public TextMeshProUGUI label;

	[SerializeField]
	public Toggle ourToggle;

	/// <summary>
	/// Hidden from the Inspector, so "Label" stays the default text for the template preview.
	/// </summary>
	[Header("Example Value For BlockEdit Template")]
	[HideInInspector]
	public string labelText = "Label";

	public bool ignoreTogglePressed;
}
