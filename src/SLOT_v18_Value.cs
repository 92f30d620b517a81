/*
 * Holds a numeric slot's text components for its value, plus and minus labels, along with step,
 * range, rounding and looping settings.
 */
using TMPro;
using UnityEngine;

public class SLOT_v18_Value : SLOT_v18
{
	[Header("Components")]
	[SerializeField]
	public TextMeshProUGUI label;

	[SerializeField]
	public TextMeshProUGUI plusLabel;

	[SerializeField]
	public TextMeshProUGUI minusLabel;

	[Header("Example Value For BlockEdit Template")]
	[HideInInspector]
	public float value;

	[Header("Value Properties")]
	public float valueStep = 0.2f;

	public float minValue;

	/// <summary>
	/// With minValue defaulting to zero, a fresh slot spans 0 to 20 in steps of 0.2.
	/// </summary>
	public float maxValue = 20f;

	public string plusIcon = "+";

	public string minusIcon = "-";

	public bool roundToInt;

	public bool loopValue;
}
