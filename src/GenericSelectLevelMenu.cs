/*
 * Drives the paged level browser. currentDirectory is the folder being shown, and GoIntoFolder,
 * RecalcuatePages and RedrawLevelSelectMenu turn it into one page of listItems, sharing
 * currentPage, currentCard and totalPages as paging state. The slots call back through
 * GoUpOneFolder, GoIntoFolder, DisplayThisLevel and Button_FireSelectEvent. DisplayThisLevel fills
 * the preview panel and loads thumbnails asynchronously. Picking a level sends it through
 * PlayerManager, resets paging and raises selectZeepLevelEvent. firstOpen decides whether an open
 * starts at the all-levels view or at the last directory.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using TMPro;
using UnityEngine.UI;
using UnityEngine.Events;

public class GenericSelectLevelMenu : BaseUI
{
	
	[Header("Dir")]
	public DirectoryOrLevel currentDirectory;
	/// <summary>
	/// Zero-based. The counter shows it plus one.
	/// </summary>
	public int currentPage = 0;
	public int currentCard = 0;
	/// <summary>
	/// Holds the highest page index, not a page count. RedrawPageCounter shows totalPages + 1, and
	/// NextPage clamps currentPage to it.
	/// </summary>
	public int totalPages = 0;
	
	[Header("Components")]
	public GenericNavigator navigator;
	public GenericButton cancelButton;
	
	[Header("Display")]
	public Image display_thumbnail;
	public RawImage display_texture;
	public TextMeshProUGUI display_levelName;
	public TextMeshProUGUI display_levelAuthor;
	public TextMeshProUGUI display_currentPage;
	public List<GenericLvlSelListItem> listItems;
	public TextMeshProUGUI display_WorkshopTooltip;

	[Header("Events")]
	public UnityEvent cancelSelectEvent;
	public MyZeepLevelEvent selectZeepLevelEvent;

	
	
	[Header("Internal")]
	public List<Texture2D> textureList;
	public PlayerManager manager;
	public PauseHandler PauseHandler;
	/// <summary>
	/// Cleared by OnClose once the menu has loaded.
	/// </summary>
	public bool firstOpen= true;

	
	public override void Awake()
	{
		base.Awake();
	}
	
	public override void OnOpen()
	{
		// Every open goes back to page 0 and draws the items again, as closing blanks them; the
		// first open starts at the overview of all levels.
		this.ResetLevelSelectPageCount();

		GoIntoFolder(firstOpen ? manager.allLevelsDirectoryNavigation : currentDirectory, true);
	}

	public override void OnClose()
	{
		// Cleanup blanks every slot; the next open draws them again.
		if (base.loadedYet)
		{
			this.ResetLevelSelectPageCount();
			Cleanup();
			// From here on, OnOpen reopens currentDirectory, which SelectThisOne sets to the
			// picked level's folder.
			firstOpen = false;
		}
	}
	
	public override void Cleanup()
	{
		for (int i = 0; i < listItems.Count; i++)
		{
			GenericLvlSelListItem listItem = listItems[i];
			// A null entry with both flags false draws an empty, non-interactable slot.
			listItem.DrawListItem(null,false,false,i);

		}
	}


	/// <summary>
	/// Also returns the navigator cursor to the first slot. With totalPages at 0, the counter reads
	/// "1/1" until RecalcuatePages runs again.
	/// </summary>
	public void ResetLevelSelectPageCount()
	{
		navigator.cursorPosition = 0;
		this.currentPage = 0;
		this.currentCard = 0;
		this.totalPages = 0;
		this.RedrawPageCounter();
	}

	public void GoUpOneFolder()
	{
		// A folder with no parent falls back to the all-levels root instead of doing nothing.
		if (this.currentDirectory.HasParent())
		{
			this.GoIntoFolder(this.currentDirectory.parentDirectory.linkedObject, true);
			return;
		}
		GoIntoFolder(manager.allLevelsDirectoryNavigation,true);
	}

	/// <summary>
	/// The page always returns to 0, while resetCard false keeps currentCard. Pages are recomputed
	/// before the redraw so the counter matches the new folder.
	/// </summary>
	public void GoIntoFolder(DirectoryOrLevel folder, bool resetCard)
	{
		this.currentDirectory = folder;
		this.currentPage = 0;
		if (resetCard)
		{
			this.currentCard = 0;
		}
		this.RecalcuatePages();
		this.RedrawLevelSelectMenu();
	}

	
	public void RecalcuatePages()
	{
		try
		{
			// Example: 13 entries at 6 slots a page, one of them folder-up or overview, gives 3
			// pages. On an error totalPages keeps its old value.
			this.totalPages = (int)Mathf.CeilToInt((float)(currentDirectory.directoryCounterThing / (float)LevelsPerPage));
		}
		catch(Exception e)
		{
			Debug.LogErrorFormat("ERROR CALCULATING: " + e);
		}
		this.RedrawPageCounter();
	}

	/// <summary>
	/// One slot of each page is the folder-up or overview, so a page holds one level fewer than it
	/// has slots.
	/// </summary>
	private int LevelsPerPage => navigator.amountPerPage - 1;

	public void RedrawPageCounter()
	{
		// For example, currentPage 0 with totalPages 2 shows "1/3".
		this.display_currentPage.text = $"{currentPage + 1}/{totalPages + 1}";
	}

	/// <summary>
	/// Resets paging, then steps back three menus through PauseHandler.
	/// </summary>
	public void UltraQuit()
	{
		ResetLevelSelectPageCount();
		MenuSingleton<PauseHandler>.Instance.DoGoBack();
		MenuSingleton<PauseHandler>.Instance.DoGoBack();
		MenuSingleton<PauseHandler>.Instance.DoGoBack();
	}
	/// <summary>
	/// Leaves level selection without picking: the pages go back to the start.
	/// </summary>
	public void GenericButton_CancelLevelSelect()
	{
		ResetLevelSelectPageCount();
	}

	public void Button_FireCancelEvent()
	{
		this.cancelSelectEvent.Invoke();
	}

	/// <summary>
	/// The level is sent and paging is reset before the event fires, so listeners see the menu
	/// already back on page 0.
	/// </summary>
	public void Button_FireSelectEvent(LevelScriptableObject selected)
	{
		PlayerManager.Instance.SetLevelAndSendItToEveryone(selected);

		ResetLevelSelectPageCount();

		this.selectZeepLevelEvent.Invoke(selected);
	}

	
	public void UpdateCurrentCard()
	{
		// The index uses the full slot count per page. For example, page 1, card 2 at 6 slots
		// gives levelList[8].
		this.DisplayThisLevel(currentDirectory.linkedObject.levelList[currentPage * navigator.amountPerPage + currentCard], currentDirectory.linkedObject.levelList[currentPage * navigator.amountPerPage + currentCard].theLevel);
	}

	public void NextPage()
	{
		// The result is clamped to 0..totalPages, so the last page stays put and does not wrap.
		// PreviousPage stops at 0 in the same way.
		this.currentPage = Mathf.Clamp(currentPage + 1, 0, this.totalPages);
		this.RedrawLevelSelectMenu();
	}
	
	public void PreviousPage()
	{
		this.currentPage = Mathf.Clamp(currentPage - 1, 0, this.totalPages);
		this.RedrawLevelSelectMenu();
	}

	

	public void RedrawLevelSelectMenu()
	{
		try
		{
			for(int i=0; i<listItems.Count;i++)
			{
				GenericLvlSelListItem item = listItems[i];
				// While the current map counts as mixed-modded, every slot's hover, click and back
				// sounds switch to the error event.
				if (PlayerManager.Instance.currentlySelectedMap != null && Funcs.IsLevelMixedModded(PlayerManager.Instance.currentlySelectedMap))
				{
					item.theButton.sfxHover = "event:/UI/UIbuttonItemTitleError";
					item.theButton.sfxClick = "event:/UI/UIbuttonItemTitleError";
					item.theButton.sfxBack = "event:/UI/UIbuttonItemTitleError";
					item.theButton.sfxError = "event:/UI/UIbuttonItemTitleError";

				}
				else
				{
					item.theButton.sfxHover = "event:/UI/UIbuttonItemTitle";
					item.theButton.sfxClick = "event:/UI/UIbuttonItemTitle";
					item.theButton.sfxBack = "event:/UI/UIbuttonItemTitle";

				}
			}


			// At root depth, slot 1 is the overview and slot 0 is a normal entry. Deeper down,
			// slot 0 is folder-up.
			if (currentDirectory.directoryCounterThing > 0)
			{
				// Running index into levelList, starting at the page offset. For example, page 2
				// with 6 slots starts at 2 × 5 = 10.
				int amountOfLevels = currentPage * LevelsPerPage;
				
				for (int i=0; i<listItems.Count; i++)
				{
					var item = listItems[i];
					if ((i == 0) && (currentDirectory.theDepth != 0))
					{
						item.DrawListItem(null, true, false, i);
					}
					else if ((i == 1) && (currentDirectory.theDepth == 0))
					{
						item.DrawListItem(manager.rookieDirectoryNavigation, false,true, i);
					}
					else
					{
						// Slot index plus the page offset must not exceed the directory count.
						// Levels are taken from levelList by a running counter that starts at the
						// page offset, so each page draws its own levels.
						if (listItems.IndexOf(item) + (currentPage * LevelsPerPage) <= currentDirectory.directoryCounterThing)
						{
							// A slot still inside the directory count but past the end of
							// levelList is drawn blank, and the running index still advances.
							if (amountOfLevels < currentDirectory.linkedObject.levelList.Count)
							{
								item.DrawListItem(currentDirectory.linkedObject.levelList[amountOfLevels], false, false, listItems.IndexOf(item));

							}
							else
							{
								item.DrawListItem(null, false, false, listItems.IndexOf(item));

								}
							amountOfLevels += 1;
						}
						else
						{
							item.DrawListItem(null, false, false, listItems.IndexOf(item));

						}
					}
				}
			}
			else
			{
				// An empty directory draws only the folder-up slot when not at the root, and
				// blanks in every other slot.
				for (int i=0; i<listItems.Count; i++)
				{
					var item = listItems[i];
					if (i == 0 && this.currentDirectory.theDepth != 0)
					{
						item.DrawListItem(null,true,false,i);
					}
					else
					{
						item.DrawListItem(null, false,false,i);
					}
				}
			}
			
			// The preview is cleared first. The name field then shows the currently selected map,
			// or "MENU" when there is none.
			DisplayThisLevel(null,null);
			var shownLevelName =PlayerManager.Instance.currentlySelectedMap == null ? "MENU" : PlayerManager.Instance.currentlySelectedMap.levelName;
			display_levelName.text = shownLevelName;
		}
		catch (TimeoutException e)
		{
			// Only a TimeoutException is caught. It resets paging and steps back one menu.
			Debug.LogError("Could not draw level select menu.");
			ResetLevelSelectPageCount();
			MenuSingleton<PauseHandler>.Instance.DoGoBack();
		}
	}
	
	public void DisplayThisLevel(DirectoryOrLevel theDir, LevelScriptableObject theLevel)
	{
		// Each preview replaces the list, and the async loaders add their texture to whichever
		// list is current when they finish.
		this.textureList= new List<Texture2D>();
		if (theDir != null)
		{
			// theLevel only chooses the branch. The name, author and image all come from
			// theDir.theZeeplevel.
			if (theLevel != null)
			{
				display_levelName.text = theDir.theZeeplevel.levelName;
				display_levelAuthor.text = "By " + theDir.theZeeplevel.levelAuthor;
				display_WorkshopTooltip.gameObject.SetActive(false);
				// A workshop level loads its preview by file id. Any other level loads
				// TheThumbnails/<levelID>.png.
				if (theDir.theZeeplevel.isWorkshopLevel)
				{
					GetDisplayWorkshopImage(display_texture,theDir.theZeeplevel.workshopFileId);
				}
				else
				{
					GetDisplayImage(display_texture,theDir.theZeeplevel.levelID);

				}
				display_WorkshopTooltip.gameObject.SetActive(theDir.theZeeplevel.isWorkshopLevel);
			}
			else
			{
				// A folder preview shows the folder name, no author and a 1×1 texture at 0.2 of
				// white.
				display_levelName.text = theDir.directoryName;
				display_levelAuthor.text ="";
				display_thumbnail.sprite = this.listItems[0].nothing;
				display_texture.texture = new Texture2D(1, 1, TextureFormat.ARGB32, false);
				((Texture2D)display_texture.texture).SetPixel(0, 0, Color.white*.2f);
				display_WorkshopTooltip.gameObject.SetActive(false);

				((Texture2D)display_texture.texture).Apply();
			}
		}
		else
		{
			display_levelName.text = "";
			display_levelAuthor.text ="";
			display_thumbnail.sprite = this.listItems[0].nothing;
			display_texture.texture = new Texture2D(1, 1, TextureFormat.ARGB32, false);
			((Texture2D)display_texture.texture).SetPixel(0, 0, Color.white*.2f);
			display_WorkshopTooltip.gameObject.SetActive(false);
			((Texture2D)display_texture.texture).Apply();

		}
	}
	
	/// <summary>
	/// async void, so the caller does not wait. The texture is assigned whenever the load completes
	/// and is then added to textureList.
	/// </summary>
	public async void GetDisplayWorkshopImage(RawImage display_texture, ulong workshopid)
	{
		display_texture.texture = await WorkshopHelper.GetPreviewFromFileIdAsync(workshopid);
		this.textureList.Add((Texture2D)display_texture.texture);
	}
	public async void GetDisplayImage(RawImage display_texture, string levelid)
	{
		string path = Application.persistentDataPath + $"/CustomLevels/UnpackedLevels/TheThumbnails/{levelid}.png";
		display_texture.texture = await UnzipLevelFunction.LoadTextureAsync(path);
		this.textureList.Add((Texture2D)display_texture.texture);
	}
	
	
	
}
