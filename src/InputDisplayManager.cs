using TMPro;
using UnityEngine;

/// <summary>
/// Shows which input the player is using; a label can also be set by hand.
/// </summary>
public class InputDisplayManager : MonoBehaviour
{
	public TMP_Text label;

	public bool TrySetUIManual(string text)
	{
		if (!label)
		{
			return false;
		}
		label.text = text;
		return true;
	}
}
