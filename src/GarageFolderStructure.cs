using System;
using System.Collections.Generic;
using UnityEngine;
using ZeepkistNetworking;

/// <summary>
/// Node in the garage folder tree; parents are rebuilt from the subfolders lists.
/// </summary>
public class GarageFolderStructure : MonoBehaviour
{
	[Header("Folder Settings")]
	public bool showDLCBadge;

	public Camera referenceCamera;

	public GarageFolderStructure.ZeepkistToDisplayEnum displayZeepkist;

	public string optionalLocalizeName;

	public float canvasDistance;

	public bool isSpecialCase;

	public Sprite optionalSpriteInsteadOfName;

	[Header("Subfolders")]
	public bool showEverythingUnlocked;

	public bool populateWithDLCShelfs;

	public bool populateWithCosmeticShelfs;

	public CosmeticItemType cosmeticsToDisplay;

	[Header("Cosmetics")]
	public ApplyCosmeticToEnum whereToApplyCosmetics;

	public CosmeticShelf shelfToDisplay;

	public bool includeRemoveCosmeticsButton;

	[Header("Memory")]
	public int rememberedPage;

	public int rememberedPosition;

	[Header("Debug")]
	public GarageFolderStructure parent;

	public List<GarageFolderStructure> subfolders;

	[Header("Contents")]
	public GarageFolderStructureType type;

	/// <summary>
	/// Character parts to choose from in a part selection, and items in a cosmetic selection.
	/// </summary>
	public List<ApplyCosmeticToEnum> partsToShow = new List<ApplyCosmeticToEnum>();

	public List<CosmeticItemBase> cosmeticsToShow = new List<CosmeticItemBase>();

	/// <summary>
	/// The chosen entry, and the way back up: one crumb per folder above this one.
	/// </summary>
	public int index;

	public List<FolderCrumb> folderCrumbs = new List<FolderCrumb>();

	[Serializable]
	public class FolderCrumb
	{
		public string name;
		public int index;
		public GarageFolderStructure folder;
	}

	public GarageFolderStructure()
	{
	}

	/// <summary>
	/// A folder made in code. The cosmetics overview holds every folder of the scene that is no
	/// other folder's subfolder.
	/// </summary>
	public GarageFolderStructure(GarageFolderStructureType _type)
	{
		this.type = _type;
		this.subfolders = new List<GarageFolderStructure>();
		if (_type != GarageFolderStructureType.cosmetics)
		{
			return;
		}
		GarageFolderStructure[] all = FindObjectsOfType<GarageFolderStructure>();
		foreach (GarageFolderStructure folder in all)
		{
			if (!Array.Exists(all, (GarageFolderStructure other) => other.subfolders != null && other.subfolders.Contains(folder)))
			{
				this.subfolders.Add(folder);
			}
		}
	}

	/// <summary>
	/// Number of entries shown: parts, cosmetics or subfolders by the folder's type.
	/// </summary>
	public int size()
	{
		switch (this.type)
		{
		case GarageFolderStructureType.characterPartSelection:
			return this.partsToShow.Count;
		case GarageFolderStructureType.cosmeticSelection:
			return this.cosmeticsToShow.Count;
		default:
			return (this.subfolders != null) ? this.subfolders.Count : 0;
		}
	}

	public void Awake()
	{
		this.PopulateCosmetics();
		if (!this.showDLCBadge)
		{
			return;
		}
		// Only folders flagged in the inspector query ownership; a non-owner loses the badge.
		this.showDLCBadge = SteamUserHandler.LoggedInUser().IsDLC(5);
	}

	/// <summary>
	/// A cosmetic selection lists the items of its shelf, and of the wardrobe's stock and add-on
	/// shelves of its family when it asks for them, ordered by family and ID.
	/// </summary>
	public void PopulateCosmetics()
	{
		if (this.type != GarageFolderStructureType.cosmeticSelection)
		{
			return;
		}
		List<CosmeticShelf> shelfs = new List<CosmeticShelf>();
		if (this.shelfToDisplay != null)
		{
			shelfs.Add(this.shelfToDisplay);
		}
		if (this.populateWithCosmeticShelfs)
		{
			shelfs.AddRange(CosmeticWardrobe.jw.GetShelfs(this.cosmeticsToDisplay, CosmeticWardrobe.ShelfType.loading));
		}
		if (this.populateWithDLCShelfs)
		{
			shelfs.AddRange(CosmeticWardrobe.jw.GetShelfs(this.cosmeticsToDisplay, CosmeticWardrobe.ShelfType.dlc));
		}
		foreach (CosmeticShelf shelf in shelfs)
		{
			this.cosmeticsToShow.AddRange(shelf.cosmetics);
		}
		this.cosmeticsToShow.Sort(new CosmeticItemBaseComparer());
	}

	/// <summary>
	/// Walks the tree recursively. A folder listed as its own descendant would recurse without end.
	/// </summary>
	public void RecalculateChildParents()
	{
		foreach (GarageFolderStructure garageFolderStructure in this.subfolders)
		{
			garageFolderStructure.SetParent(this);
			garageFolderStructure.RecalculateChildParents();
		}
	}

	public List<GarageFolderStructure> GetSubfolders()
	{
		return this.subfolders;
	}

	public bool IsOverview()
	{
		// A folder is the overview when its transform sits two levels below the root.
		return base.transform.parent.parent == null;
	}

	public void SetParent(GarageFolderStructure _newParent)
	{
		this.parent = _newParent;
	}

	public GarageFolderStructure GetParent()
	{
		return this.parent;
	}

	public Camera GetReferenceCamera()
	{
		return this.referenceCamera;
	}

	public enum ZeepkistToDisplayEnum
	{
		ChangeNothing,
		DefaultZeepkist,
		ParagliderZeepkist,
		CharacterOnly
	}
}
