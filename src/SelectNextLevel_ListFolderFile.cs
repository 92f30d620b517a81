/*
 * A list row whose icon and label the menu fills; unhighlighted rows get backgroundColor back.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class SelectNextLevel_ListFolderFile : MonoBehaviour
{
	public Image background;

	public Image icon;

	public TextMeshProUGUI label;

	public Color backgroundColor;
}
