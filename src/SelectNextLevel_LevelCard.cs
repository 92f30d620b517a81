/*
 * Holds the parts of one level card: a level and folder entry, name and time texts, empty and
 * filled panels, thumbnail images, a background with two colors, and four flags.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class SelectNextLevel_LevelCard : MonoBehaviour
{
	public LevelSelectLevel level;

	public DirectoryOrLevel directory;

	public TextMeshProUGUI level_name;

	public TextMeshProUGUI time_best;

	public TextMeshProUGUI time_personalBest;

	public GameObject emptyPanel;

	public GameObject notEmptyPanel;

	public RawImage thumbnail;

	public Image thumbsprite;

	public Image background;

	public Color notSelectedColor;

	public Color SelectedColor;

	public bool isLevel;

	public bool canPlay;

	public bool isFolderUp;

	public bool folderUpGoesToOverview;
}
