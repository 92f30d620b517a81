using System.Collections.Generic;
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

	/// <summary>
	/// The objects the toggle shows its state with, turned on and off by the block edit.
	/// </summary>
	public List<Image> toggleObjects;

	/// <summary>
	/// The 1-based piece the part had when it was loaded.
	/// </summary>
	public int previousValue;

	/// <summary>
	/// True while the block edit handles a press of this toggle.
	/// </summary>
	public bool changedValue;

	public Toggle toggle => ourToggle;

	[MethodImpl(MethodImplOptions.NoInlining)]
	public override void RunCustomSetupCode()
	{
		ourToggle.onValueChanged.RemoveListener(TogglePressed);
		ourToggle.onValueChanged.AddListener(TogglePressed);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void TogglePressed(bool isOn)
	{
		if (ignoreTogglePressed)
		{
			return;
		}
		changedValue = true;
		ourBlockEdit.GetUpdateFromSlot(slotNumber);
		changedValue = false;
	}
}
