/*
 * Holds a TextMeshPro text and a float ticker, with no methods.
 */
using TMPro;
using UnityEngine;

public class Steam_CurrentPlayersSign : MonoBehaviour
{
	public TextMeshPro playerCountSign;

	public float ticker;
}
