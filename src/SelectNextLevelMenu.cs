using System.Collections.Generic;
using System.IO;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Menu where players browse level folders as a list and as cards, then pick the next level to
/// play; the card fields show the level under the cursor.
/// </summary>
public class SelectNextLevelMenu : MonoBehaviour
{
	public PlayerManager manager;

	public DirectoryInfo zeepkistDir;

	public StreamReader loadSquire;

	public static readonly string SPLIT_RE;

	public static readonly string LINE_SPLIT_RE;

	/// <summary>
	/// Characters trimmed from values read by loadSquire; set only in the static constructor, never
	/// at runtime.
	/// </summary>
	public static readonly char[] TRIM_CHARS;

	public bool isStarting;

	/// <summary>
	/// Guards thumbnail loading so textureList is filled once rather than on every open.
	/// </summary>
	public bool loadedImages;

	[Header("List Concept March 30")]
	public LevelScriptableObject GlobalLevel;

	public Sprite img_parent;

	public Sprite img_folder;

	public Sprite img_level;

	public Sprite img_level_missingThumbnail;

	public Sprite img_folder_missingThumbnail;

	public Color highlightColor;

	public List<SelectNextLevel_ListFolderFile> fileList;

	public List<Texture2D> textureList;

	public Image card_folderImage;

	public Image card_levelThumbnail;

	public RawImage card_levelThumbnailRaw;

	public Image card_Medal;

	public TextMeshProUGUI card_folderName;

	public TextMeshProUGUI card_folderPage;

	public TextMeshProUGUI card_levelName;

	public TextMeshProUGUI card_levelAuthor;

	public TextMeshProUGUI card_timeToBeatName;

	public TextMeshProUGUI card_timeToBeat;

	public TextMeshProUGUI card_personalBestName;

	public TextMeshProUGUI card_personalBest;

	public TextMeshProUGUI card_adventureSavesNoTimes;

	public TextMeshProUGUI card_pressToSelect;

	[Header("Debug")]
	public DirectoryOrLevel currentDirectory;

	public int currentPage;

	public int currentCard;

	public int totalPages;

	/// <summary>
	/// Moves the list cursor one row up, stopping at the first row, and highlights that row.
	/// </summary>
	public void public_MoveCursorUp()
	{
		currentCard = Mathf.Clamp(currentCard - 1, 0, fileList.Count - 1);
		HighlightCurrentCard();
	}

	/// <summary>
	/// Moves the list cursor one row down, stopping at the last row, and highlights that row.
	/// </summary>
	public void public_MoveCursorDown()
	{
		currentCard = Mathf.Clamp(currentCard + 1, 0, fileList.Count - 1);
		HighlightCurrentCard();
	}

	private void HighlightCurrentCard()
	{
		for (int i = 0; i < fileList.Count; i++)
		{
			fileList[i].background.color = i == currentCard ? highlightColor : fileList[i].backgroundColor;
		}
	}
}
