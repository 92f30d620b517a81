/*
 * Keeps the cosmetic catalogue for seven families (soapbox, hat, body paint, glasses, wheel,
 * paraglider, horn) as shelves set in the inspector. On Awake it merges each family's stock and
 * DLC shelves into one lookup keyed by item Id. It publishes itself through the static jw so other
 * code can reach the lookups. GetDictionary and GetShelfs choose a family's collection by
 * CosmeticItemType and fall back to the null* fields for any other type. It also holds fallback
 * items for defaults and errors.
 */
using System.Collections.Generic;
using UnityEngine;
using ZeepkistNetworking;
public class CosmeticWardrobe : MonoBehaviour
{
	public enum DictionaryType
	{
		every,
		unlocked
	}

	/// <summary>
	/// Selects the shelf set GetShelfs returns; any value other than loading or dlc gives the
	/// display shelves.
	/// </summary>
	public enum ShelfType
	{
		loading,
		dlc,
		display
	}

	/// <summary>
	/// Set by Awake, so it refers to the wardrobe that woke last and is null before any has.
	/// </summary>
	public static CosmeticWardrobe jw;

	/// <summary>
	/// Parent of the wardrobe's buttons.
	/// </summary>
	public Transform CosmeticContainer;

	[Header("Default Objects")]
	public Object_Wheel defaultOffroadWheel;

	public Object_Paraglider defaultParaglider;

	[Header("Error Objects")]
	public Object_Soapbox errorZeepkist;

	public HatValues errorHat;

	public CosmeticColor errorColor;

	public Object_Horn errorHorn;

	/// <summary>
	/// Stock shelves per family; with the matching DLC list they are the only input to the every
	/// lookups.
	/// </summary>
	[Header("Loading Shelfs")]
	public List<CosmeticShelf> zeepkistShelfs;

	public List<CosmeticShelf> hatShelfs;

	public List<CosmeticShelf> colorShelfs;

	public List<CosmeticShelf> glassesShelfs;

	public List<CosmeticShelf> wheelShelfs;

	public List<CosmeticShelf> paragliderShelfs;

	public List<CosmeticShelf> hornShelfs;

	[Header("DLC Shelfs")]
	public List<CosmeticShelf> zeepkistDLC;

	public List<CosmeticShelf> hatDLC;

	public List<CosmeticShelf> colorDLC;

	public List<CosmeticShelf> glassesDLC;

	public List<CosmeticShelf> wheelDLC;

	public List<CosmeticShelf> paragliderDLC;

	public List<CosmeticShelf> hornDLC;

	[Header("Dictionaries (automatic)")]
	public Dictionary<int, CosmeticItemBase> everyZeepkist;

	public Dictionary<int, CosmeticItemBase> everyHat;

	public Dictionary<int, CosmeticItemBase> everyColor;

	public Dictionary<int, CosmeticItemBase> everyGlasses;

	public Dictionary<int, CosmeticItemBase> everyWheel;

	public Dictionary<int, CosmeticItemBase> everyParaglider;

	public Dictionary<int, CosmeticItemBase> everyHorn;

	public Dictionary<int, CosmeticItemBase> unlockedZeepkist;

	public Dictionary<int, CosmeticItemBase> unlockedHat;

	public Dictionary<int, CosmeticItemBase> unlockedColor;

	public Dictionary<int, CosmeticItemBase> unlockedGlasses;

	public Dictionary<int, CosmeticItemBase> unlockedWheel;

	public Dictionary<int, CosmeticItemBase> unlockedParaglider;

	public Dictionary<int, CosmeticItemBase> unlockedHorn;

	[Header("All Unlocked Cosmetics in a List (automatic)")]
	public List<CosmeticItemBase> zeepkistList;

	public List<CosmeticItemBase> hatList;

	public List<CosmeticItemBase> colorList;

	public List<CosmeticItemBase> glassesList;

	public List<CosmeticItemBase> wheelList;

	public List<CosmeticItemBase> paragliderList;

	public List<CosmeticItemBase> hornList;

	[Header("Display Shelfs (automatically populated)")]
	public List<CosmeticShelf> display_zeepkists;

	public List<CosmeticShelf> display_hats;

	public List<CosmeticShelf> display_colors;

	public List<CosmeticShelf> display_glasses;

	public List<CosmeticShelf> display_wheel;

	public List<CosmeticShelf> display_paraglider;

	public List<CosmeticShelf> display_horn;

	public Dictionary<int, int> display_zeepkists_index;

	public Dictionary<int, int> display_hats_index;

	public Dictionary<int, int> display_colors_index;

	public Dictionary<int, int> display_glasses_index;

	public Dictionary<int, int> display_wheel_index;

	public Dictionary<int, int> display_paraglider_index;

	public Dictionary<int, int> display_horn_index;

	/// <summary>
	/// GetShelfs and GetDictionary return these for a type outside the seven families, instead of
	/// throwing.
	/// </summary>
	public List<CosmeticShelf> nullShelf;

	public List<CosmeticItemBase> nullItem;

	public Dictionary<int, CosmeticItemBase> nullDictionary;

	public Dictionary<int, int> nullDictionaryInt;

	/// <summary>
	/// Clothing gifts by gift number, with the name shown for each.
	/// </summary>
	public List<ClothingGift> availableClothes;

	/// <summary>
	/// Parts of the spawned soapbox, for the damage and ragdoll setup.
	/// </summary>
	public List<GameObject> soapboxItemsList;

	/// <summary>
	/// Becomes the wardrobe of jw and fills the lookups of every item, stock and add-on, by id.
	/// </summary>
	public void Awake()
	{
		// Because jw is set first, it already points here if a shelf list is null and a later fill
		// throws.
		jw = this;
		// Stock goes first and DLC second, so when an Id repeats, the DLC item replaces the stock
		// one.
		everyZeepkist = FillDictionary(zeepkistShelfs, zeepkistDLC);
		everyHat = FillDictionary(hatShelfs, hatDLC);
		everyColor = FillDictionary(colorShelfs, colorDLC);
		everyGlasses = FillDictionary(glassesShelfs, glassesDLC);
		everyWheel = FillDictionary(wheelShelfs, wheelDLC);
		everyParaglider = FillDictionary(paragliderShelfs, paragliderDLC);
		everyHorn = FillDictionary(hornShelfs, hornDLC);
	}

	/// <summary>
	/// Walks the lists in argument order, then each list's shelves, then each shelf's cosmetics. It
	/// stores items through the indexer, so a repeated Id keeps the last item seen instead of
	/// throwing as Add would. For example, stock Id 5 followed by DLC Id 5 leaves the DLC item. A
	/// null list or shelf throws NullReferenceException.
	/// </summary>
	private static Dictionary<int, CosmeticItemBase> FillDictionary(params List<CosmeticShelf>[] shelfLists)
	{
		Dictionary<int, CosmeticItemBase> every = new Dictionary<int, CosmeticItemBase>();
		foreach (List<CosmeticShelf> shelfs in shelfLists)
		{
			foreach (CosmeticShelf shelf in shelfs)
			{
				foreach (CosmeticItemBase item in shelf.cosmetics)
				{
					every[item.Id] = item;
				}
			}
		}
		return every;
	}

	/// <summary>
	/// The every lookup of a family.
	/// </summary>
	public Dictionary<int, CosmeticItemBase> GetDictionary(CosmeticItemType type)
	{
		// Returns the stored dictionary itself, not a copy, so a caller's edits change the shared
		// lookup.
		switch (type)
		{
		case CosmeticItemType.Zeepkist:
			return everyZeepkist;
		case CosmeticItemType.Hat:
			return everyHat;
		case CosmeticItemType.Glasses:
			return everyGlasses;
		case CosmeticItemType.BodyPaint:
			return everyColor;
		case CosmeticItemType.Wheel:
			return everyWheel;
		case CosmeticItemType.Paraglider:
			return everyParaglider;
		case CosmeticItemType.Horn:
			return everyHorn;
		default:
			return nullDictionary;
		}
	}

	/// <summary>
	/// The stock, add-on or display shelves of a family.
	/// </summary>
	public List<CosmeticShelf> GetShelfs(CosmeticItemType type, ShelfType shelfType)
	{
		// Each nested conditional picks stock for loading and DLC for dlc; every other value picks
		// the display list. For example, (Hat, dlc) gives hatDLC.
		switch (type)
		{
		case CosmeticItemType.Zeepkist:
			return (shelfType == ShelfType.loading) ? zeepkistShelfs : (shelfType == ShelfType.dlc) ? zeepkistDLC : display_zeepkists;
		case CosmeticItemType.Hat:
			return (shelfType == ShelfType.loading) ? hatShelfs : (shelfType == ShelfType.dlc) ? hatDLC : display_hats;
		case CosmeticItemType.Glasses:
			return (shelfType == ShelfType.loading) ? glassesShelfs : (shelfType == ShelfType.dlc) ? glassesDLC : display_glasses;
		case CosmeticItemType.BodyPaint:
			return (shelfType == ShelfType.loading) ? colorShelfs : (shelfType == ShelfType.dlc) ? colorDLC : display_colors;
		case CosmeticItemType.Wheel:
			return (shelfType == ShelfType.loading) ? wheelShelfs : (shelfType == ShelfType.dlc) ? wheelDLC : display_wheel;
		case CosmeticItemType.Paraglider:
			return (shelfType == ShelfType.loading) ? paragliderShelfs : (shelfType == ShelfType.dlc) ? paragliderDLC : display_paraglider;
		case CosmeticItemType.Horn:
			return (shelfType == ShelfType.loading) ? hornShelfs : (shelfType == ShelfType.dlc) ? hornDLC : display_horn;
		default:
			return nullShelf;
		}
	}

	/// <summary>
	/// Serializable so Unity can show and store the gift entries in the inspector.
	/// </summary>
	[System.Serializable]
	public class ClothingGift
	{
		public string _name;
	}
}
