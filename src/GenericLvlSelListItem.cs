/*
 * One slot in the level select list. DrawListItem fills the slot as a folder-up button, an
 * overview entry, a directory, a level or a blank, and records which one it is in isfolderUp,
 * isOverviewww, theDir and theZeeplevel. Awake wires the button so a click runs SelectThisOne and
 * a hover runs HoverThisOne. Both handlers read those fields back and call into
 * GenericSelectLevelMenu to change folder, preview an entry or pick a level. DrawListItem must run
 * before any click or hover, because the handlers act on what it last recorded.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using TMPro;
using UnityEngine.UI;

public partial class GenericLvlSelListItem : MonoBehaviour
{
	public PlayerManager manager;

	[Header("Internal")]
	[SerializeField]
	public GenericSelectLevelMenu GenericSelectLevelMenu;

	public DirectoryOrLevel theDir;

	public LevelScriptableObject theZeeplevel;

	/// <summary>
	/// Set by each DrawListItem call. Both handlers check it before every other case.
	/// </summary>
	public bool isfolderUp;
	/// <summary>
	/// Checked right after isfolderUp in both handlers.
	/// </summary>
	public bool isOverviewww;
	
	
	[Header("Icons")]
	
	public Sprite levelWithImage;
	public Sprite levelWithoutImage;
	public Sprite folder;
	public Sprite folderUp;
	public Sprite nothing;
	public Sprite overview;
	
	[Header("Components")]
	
	public TextMeshProUGUI levelName;
	public Image levelIcon;
	public GenericButton theButton;

	
	[Header("Colors Yo")]
	
	public Color backgroundEnabled0;
	public Color backgroundEnabled1;


	public void Awake()
	{
		// The listeners are added once. Later redraws only change the recorded fields, so a click
		// always acts on the latest draw.
		theButton.onClick.AddListener(SelectThisOne);
		theButton.onHover.AddListener(HoverThisOne);
	}

	
	public void DrawListItem(DirectoryOrLevel dir, bool folderUpButton, bool isOverview, int i)
	{
		this.isfolderUp = folderUpButton;
		isOverviewww = isOverview;
		this.theDir = dir;
		// With no dir, theZeeplevel is null, and SelectThisOne then fires no selection.
		this.theZeeplevel = dir ? dir.theZeeplevel : null;

		if(folderUpButton)
		{
			this.levelIcon.sprite = this.folderUp;
			// The label is the name of the parent of the menu's current directory.
			// RedrawLevelSelectMenu asks for this slot only when that directory's depth is not
			// zero.
			var tex=this.GenericSelectLevelMenu.currentDirectory.parentDirectory.directoryName;
			this.levelName.text = tex;

		}else if(isOverview)
		{
			this.levelIcon.sprite = this.overview;
			this.levelName.text = "Overview";
			
		}else
		{
			if (!dir)
			{	
				this.levelName.text = "";
				this.levelIcon.sprite = this.nothing;
				// Slots are reused from page to page. A blank is made non-interactable here, and a
				// filled entry turns it back on further down.
				theButton.interactable = false;
			}else
			{
				// A directory, even an empty one, draws as a folder named with a trailing "/"; a
				// level entry draws as a level.
				if (!dir.isLevel){this.levelIcon.sprite = this.folder;this.levelName.text = dir.linkedObject.directoryName+"/";
				}else{
					var tex=dir.theZeeplevel.levelName;
					this.levelName.text = tex;
					Texture2D texture2D = new Texture2D(1, 1);
					// Only the icon choice depends on whether the level has a thumbnail. The file
					// is read from UnpackedLevels/<levelID>/<thumbnailImageFile> under
					// persistentDataPath.
					if(dir.theZeeplevel.HasThumbnailImage()){
						this.levelIcon.sprite = this.levelWithImage;
						texture2D.LoadImage(File.ReadAllBytes(Application.persistentDataPath + "/CustomLevels/UnpackedLevels/" + dir.theZeeplevel.levelID + "/" + dir.theZeeplevel.thumbnailImageFile));
					}else{
						this.levelIcon.sprite = this.levelWithoutImage;
					}
					Destroy(texture2D);
				}
				theButton.interactable = true;
			}
		}
	}
	
	/// <summary>
	/// The cases are tried in a fixed order: folder-up, then overview, then directory, then level.
	/// The first match returns.
	/// </summary>
	public void SelectThisOne()
	{
		if (this.isfolderUp)
		{
			this.GenericSelectLevelMenu.GoUpOneFolder();
			return;
		}
		if (isOverviewww)
		{
			// Takes the first level in allLevels whose name equals this label without its last
			// character. With no match, nothing is sent and the UI is not reset.
			var possibleLvl = PlayerManager.Instance.allLevels
				.Where(x => x.levelName == levelName.text.Remove(levelName.text.Length-1))
				.FirstOrDefault();
			if (possibleLvl != null)
			{
				PlayerManager.Instance.SetLevelAndSendItToEveryone((LevelScriptableObject) possibleLvl);
				ResetUI();
			}
            return;

		}
		// A directory entry that is not a level opens that folder and moves the card back to the
		// first one.
		if(this.theDir.linkedObject != null && !this.theDir.isLevel)
		{
			this.GenericSelectLevelMenu.GoIntoFolder(this.theDir, true);
			return;
		}
		if(this.theZeeplevel)
		{
			// The menu is pointed at the level's parent folder before firing. A later OnOpen then
			// reopens this folder instead of the root.
			this.GenericSelectLevelMenu.currentDirectory = this.theDir.parentDirectory.linkedObject;
			this.GenericSelectLevelMenu.Button_FireSelectEvent(this.theZeeplevel);
		}
	

	}
	
	
	/// <summary>
	/// After a pick, the level select menu goes back to its first page.
	/// </summary>
	public void ResetUI()
	{
		this.GenericSelectLevelMenu.ResetLevelSelectPageCount();
	}

	/// <summary>
	/// Hover only changes the preview panel and never the selection.
	/// </summary>
	public void HoverThisOne()
	{
		if (this.isfolderUp)
		{
			this.GenericSelectLevelMenu.DisplayThisLevel(GenericSelectLevelMenu.currentDirectory, null);
		}
		else if (isOverviewww)
		{
			// Any exception in the lookup is swallowed, which leaves the preview as it was. On a
			// match, the preview shows the current directory's own level together with that
			// level's parent.
			try
			{
				var possibleLvl = PlayerManager.Instance.allLevels
					.Where(x => x.levelName == levelName.text.Remove(levelName.text.Length-1))
					.FirstOrDefault();
				if (possibleLvl != null)
					GenericSelectLevelMenu.DisplayThisLevel(GenericSelectLevelMenu.currentDirectory.theLevel.parentDirectory, GenericSelectLevelMenu.currentDirectory.theLevel);
			}
			catch (Exception)
			{
					
			}
		}else if (this.theDir)
		{
			// An entry with a linked object at a depth other than zero previews its own level.
			// Otherwise the first entry of the linked object's levelList is shown, so that list
			// must not be empty.
			if(this.theDir.linkedObject != null&& theDir.linkedObject.theDepth!=0)
			{
				this.GenericSelectLevelMenu.DisplayThisLevel(this.theDir, this.theDir.theLevel);
			}
			else
			{
				LevelScriptableObject levelScriptableObject = this.theDir.linkedObject.levelList[0].theLevel;
				this.GenericSelectLevelMenu.DisplayThisLevel(this.theDir, levelScriptableObject);
			}
		}
		else
		{
			// An empty slot clears the preview.
			this.GenericSelectLevelMenu.DisplayThisLevel(null, null);
		}
	}
}
