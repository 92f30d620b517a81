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

	public void Awake()
	{
		if (!this.showDLCBadge)
		{
			return;
		}
		// Only folders flagged in the inspector query ownership; a non-owner loses the badge.
		this.showDLCBadge = ClientBehaviourSingleton<SteamUserHandler>.Instance.LoggedInUser().IsDLC(5);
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
