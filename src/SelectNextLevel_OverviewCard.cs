/*
 * Holds a card background image and its selected and unselected colors.
 */
using UnityEngine;
using UnityEngine.UI;

public class SelectNextLevel_OverviewCard : MonoBehaviour
{
	public Image background;

	public Color notSelectedColor;

	public Color SelectedColor;
}
