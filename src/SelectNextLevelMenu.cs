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
	/// Shown with the race's results: the list opens at the overview of all levels.
	/// </summary>
	public void OnEnable()
	{
		isStarting = false;
		OpenDirectory(manager.allLevelsDirectoryNavigation);
	}

	/// <summary>
	/// Lists a folder a page at a time: the way up first (below the overview), then its folders and
	/// levels.
	/// </summary>
	public void OpenDirectory(DirectoryOrLevel directory)
	{
		currentDirectory = directory;
		currentPage = 0;
		currentCard = 0;
		totalPages = Mathf.Max(1, Mathf.CeilToInt(Entries().Count / (float)fileList.Count));
		DrawList();
	}

	/// <summary>
	/// Moves the list cursor one row up, from the first row to the last row of the page before,
	/// and highlights that row.
	/// </summary>
	public void public_MoveCursorUp()
	{
		if (currentCard == 0 && currentPage > 0)
		{
			currentPage--;
			currentCard = fileList.Count - 1;
			DrawList();
			return;
		}
		currentCard = Mathf.Clamp(currentCard - 1, 0, fileList.Count - 1);
		HighlightCurrentCard();
	}

	/// <summary>
	/// Moves the list cursor one row down, from the last row to the first row of the next page,
	/// and highlights that row.
	/// </summary>
	public void public_MoveCursorDown()
	{
		if (currentCard == fileList.Count - 1 && currentPage < totalPages - 1)
		{
			currentPage++;
			currentCard = 0;
			DrawList();
			return;
		}
		currentCard = Mathf.Clamp(currentCard + 1, 0, fileList.Count - 1);
		HighlightCurrentCard();
	}

	/// <summary>
	/// The row under the cursor: a folder opens, the way up goes up, a level is chosen and raced.
	/// </summary>
	public void public_SelectCurrentCard()
	{
		DirectoryOrLevel entry = EntryAt(currentCard);
		if (entry == null || isStarting)
		{
			return;
		}
		if (!entry.isLevel)
		{
			OpenDirectory(entry);
			return;
		}
		isStarting = true;
		manager.SetLevelAndSendItToEveryone(entry.theLevel);
		manager.LoadSelectedLevel();
	}

	public void public_GoUpOneFolder()
	{
		if (currentDirectory.HasParent())
		{
			OpenDirectory(currentDirectory.parentDirectory);
		}
	}

	private List<DirectoryOrLevel> Entries()
	{
		List<DirectoryOrLevel> entries = new List<DirectoryOrLevel>();
		if (currentDirectory.HasParent())
		{
			entries.Add(currentDirectory.parentDirectory);
		}
		entries.AddRange(currentDirectory.content);
		return entries;
	}

	private DirectoryOrLevel EntryAt(int row)
	{
		List<DirectoryOrLevel> entries = Entries();
		int index = currentPage * fileList.Count + row;
		return index < entries.Count ? entries[index] : null;
	}

	private void DrawList()
	{
		for (int i = 0; i < fileList.Count; i++)
		{
			DirectoryOrLevel entry = EntryAt(i);
			SelectNextLevel_ListFolderFile row = fileList[i];
			if (entry == null)
			{
				row.icon.sprite = null;
				row.label.text = "";
			}
			else if (entry == currentDirectory.parentDirectory)
			{
				row.icon.sprite = img_parent;
				row.label.text = entry.directoryName;
			}
			else if (entry.isLevel)
			{
				row.icon.sprite = entry.theLevel.HasThumbnailImage() ? img_level : img_level_missingThumbnail;
				row.label.text = entry.theLevel.levelName;
			}
			else
			{
				row.icon.sprite = img_folder;
				row.label.text = entry.directoryName + "/";
			}
		}
		card_folderName.text = currentDirectory.directoryName;
		card_folderPage.text = (currentPage + 1) + "/" + totalPages;
		HighlightCurrentCard();
	}

	/// <summary>
	/// Highlights the row under the cursor; the card shows its level.
	/// </summary>
	private void HighlightCurrentCard()
	{
		for (int i = 0; i < fileList.Count; i++)
		{
			fileList[i].background.color = i == currentCard ? highlightColor : fileList[i].backgroundColor;
		}
		DirectoryOrLevel entry = EntryAt(currentCard);
		bool isLevel = entry != null && entry.isLevel;
		card_levelName.text = isLevel ? entry.theLevel.levelName : "";
		card_levelAuthor.text = isLevel ? entry.theLevel.GetLevelByAuthorString() : "";
	}
}
