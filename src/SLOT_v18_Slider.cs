using TMPro;
using UnityEngine;

/// <summary>
/// A slot that picks one of a block's pieces; KEY names the part it belongs to, and the input
/// field shows the chosen piece's label.
/// </summary>
public class SLOT_v18_Slider : SLOT_v18
{
	[Header("Components")]
	[SerializeField]
	public TextMeshProUGUI label;

	[SerializeField]
	public TMP_InputField textInput;

	public string KEY;
}
