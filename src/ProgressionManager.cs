/*
 * Keeps the player's progress in a ProgressionInfo read from and written to a JSON file: adventure
 * best times and splits, completed and unlocked levels, the worn cosmetics and the unlocked
 * cosmetic IDs of each family. Start picks the file by whether a GameMaster exists, loads it,
 * swaps worn cosmetics back to initial ones, resets or trims data when the stored build differs,
 * stamps version 16 patch 5 and unlocks the initial cosmetics. Other methods reload when
 * Progression is null and change it in memory; only some of them write the file, so callers decide
 * when to save.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;
using UnityEngine;
using ZeepkistNetworking;

public class ProgressionManager : MonoBehaviour
{
	public static ProgressionManager activeInstance;

	public string ProgressionFile;
	public string ProgressionFileEditor;
	public string ProgressionFileTesting;
	public string progFileExtension;

	/// <summary>
	/// Cosmetics every player owns from the start: Start unlocks them, FixCharacterSkinv15tov16
	/// checks worn items against them, and GenerateNewAdventureCosmetic picks from them.
	/// </summary>
	[Header("Initial Unlocks")]
	public List<CosmeticItemBase> InitialZeepkists;
	public List<CosmeticItemBase> InitialHats;
	public List<CosmeticItemBase> InitialGlasses;
	public List<CosmeticItemBase> InitialColors;
	public List<CosmeticItemBase> InitialWheels;
	public List<CosmeticItemBase> InitialParagliders;
	public List<CosmeticItemBase> InitialHorns;

	[Header("References")]
	[SerializeField]
	public LevelCollectionScriptableObject AllAdventureLevels;

	public GiftsManager gifts;

	public ProgressionManager.ProgressionInfo Progression;

	public static ProgressionManager Instance { get; set; }

	public void Awake()
	{
		// Both statics point at the last ProgressionManager to run Awake.
		Instance = this;
		activeInstance = this;
		this.ProgressionFileEditor = "ZProgressionEditor.json";
		this.ProgressionFileTesting = "ZProgressionTesting.json";
		this.progFileExtension = ".json";
	}

	public void Start()
	{
		GameMaster instance = GameMaster.Instance;
		// A GameMaster in the scene selects the play file, otherwise the editor file is used.
		if (instance)
		{
			this.ProgressionFile = "ZProgression.json";
		}
		else
		{
			this.ProgressionFile = "ZProgressionEditor.json";
		}
		this.LoadProgression();
		this.FixCharacterSkinv15tov16();
		// Build is compared as text with Application.version, which must be a whole number since
		// Convert.ToInt32 is applied to it. A new file has Build 0, so VersionChanged(0, …) runs
		// and resets progress.
		if (this.Progression.Build.ToString() != Application.version)
		{
			this.VersionChanged(Convert.ToInt32(this.Progression.Build), Convert.ToInt32(Application.version));
			this.Progression.Build = Convert.ToInt32(Application.version);
			this.progFileExtension = string.Empty;
			this.SaveProgression();
			this.progFileExtension = ".json";
		}
		// A file whose Version is not 15 also gets the current build stamped and saved; in every
		// case the Version and Patch below are only set in memory and reach the file on the next
		// save.
		if (this.Progression.Version != 15)
		{
			this.Progression.Build = Convert.ToInt32(Application.version);
			this.progFileExtension = string.Empty;
			this.SaveProgression();
			this.progFileExtension = ".json";
		}
		this.Progression.Version = 16;
		this.Progression.Patch = 5;
		// Initial cosmetics are unlocked once the file is loaded and upgraded, so neither the load
		// nor a version reset takes them away.
		this.UnlockInitialCosmetics();
	}

	public void UnlockInitialCosmetics()
	{
		foreach (CosmeticItemBase cosmeticItemBase in this.InitialZeepkists)
		{
			this.UnlockCosmetics(CosmeticItemType.Zeepkist, new List<int>
			{
				cosmeticItemBase.Id
			}, false);
		}
		foreach (CosmeticItemBase cosmeticItemBase2 in this.InitialHats)
		{
			this.UnlockCosmetics(CosmeticItemType.Hat, new List<int>
			{
				cosmeticItemBase2.Id
			}, false);
		}
		foreach (CosmeticItemBase cosmeticItemBase3 in this.InitialColors)
		{
			this.UnlockCosmetics(CosmeticItemType.BodyPaint, new List<int>
			{
				cosmeticItemBase3.Id
			}, false);
		}
		foreach (CosmeticItemBase cosmeticItemBase4 in this.InitialGlasses)
		{
			this.UnlockCosmetics(CosmeticItemType.Glasses, new List<int>
			{
				cosmeticItemBase4.Id
			}, false);
		}
		foreach (CosmeticItemBase cosmeticItemBase5 in this.InitialWheels)
		{
			this.UnlockCosmetics(CosmeticItemType.Wheel, new List<int>
			{
				cosmeticItemBase5.Id
			}, false);
		}
		foreach (CosmeticItemBase cosmeticItemBase6 in this.InitialParagliders)
		{
			this.UnlockCosmetics(CosmeticItemType.Paraglider, new List<int>
			{
				cosmeticItemBase6.Id
			}, false);
		}
		foreach (CosmeticItemBase cosmeticItemBase7 in this.InitialHorns)
		{
			this.UnlockCosmetics(CosmeticItemType.Horn, new List<int>
			{
				cosmeticItemBase7.Id
			}, false);
		}
	}

	public CosmeticIDs GenerateNewAdventureCosmetic()
	{
		// Random.Range with ints excludes the upper bound, so 0 to 6 pick one of the seven initial
		// lists evenly, 6 being horns, and then an item of that list is picked uniformly. The
		// chosen list must hold at least one item.
		int setRandomType = UnityEngine.Random.Range(0, 7);
		int index;
		CosmeticItemBase item;
		switch (setRandomType)
		{
		case 0:
			index = UnityEngine.Random.Range(0, this.InitialZeepkists.Count);
			item = this.InitialZeepkists[index];
			break;
		case 1:
			index = UnityEngine.Random.Range(0, this.InitialHats.Count);
			item = this.InitialHats[index];
			break;
		case 2:
			index = UnityEngine.Random.Range(0, this.InitialGlasses.Count);
			item = this.InitialGlasses[index];
			break;
		case 3:
			index = UnityEngine.Random.Range(0, this.InitialColors.Count);
			item = this.InitialColors[index];
			break;
		case 4:
			index = UnityEngine.Random.Range(0, this.InitialWheels.Count);
			item = this.InitialWheels[index];
			break;
		case 5:
			index = UnityEngine.Random.Range(0, this.InitialParagliders.Count);
			item = this.InitialParagliders[index];
			break;
		default:
			index = UnityEngine.Random.Range(0, this.InitialHorns.Count);
			item = this.InitialHorns[index];
			break;
		}
		return new CosmeticIDs(item);
	}

	public void FixCharacterSkinv15tov16()
	{
		// For each worn slot except the horn, an ID that is not in the matching initial list is
		// swapped for the first unlocked ID of that family, or 0 when none is unlocked. Start runs
		// this before UnlockInitialCosmetics, so the unlocked lists are as they were loaded.
		CosmeticIDs currentCosmetics = this.Progression.CurrentCosmetics;
		if (!this.IsInitialZeepkist(currentCosmetics.Zeepkist))
		{
			List<int> unlockedCosmeticIDs = this.GetUnlockedCosmeticIDs(CosmeticItemType.Zeepkist);
			if (unlockedCosmeticIDs.Count > 0)
			{
				currentCosmetics.Zeepkist = unlockedCosmeticIDs[0];
			}
			else
			{
				currentCosmetics.Zeepkist = 0;
			}
		}
		if (!this.IsInitialHat(currentCosmetics.Hat))
		{
			List<int> unlockedCosmeticIDs2 = this.GetUnlockedCosmeticIDs(CosmeticItemType.Hat);
			if (unlockedCosmeticIDs2.Count > 0)
			{
				currentCosmetics.Hat = unlockedCosmeticIDs2[0];
			}
			else
			{
				currentCosmetics.Hat = 0;
			}
		}
		if (!this.IsInitialColor(currentCosmetics.BodyPaint))
		{
			List<int> unlockedCosmeticIDs3 = this.GetUnlockedCosmeticIDs(CosmeticItemType.BodyPaint);
			if (unlockedCosmeticIDs3.Count > 0)
			{
				currentCosmetics.BodyPaint = unlockedCosmeticIDs3[0];
			}
			else
			{
				currentCosmetics.BodyPaint = 0;
			}
		}
		if (!this.IsInitialGlasses(currentCosmetics.Glasses))
		{
			List<int> unlockedCosmeticIDs4 = this.GetUnlockedCosmeticIDs(CosmeticItemType.Glasses);
			if (unlockedCosmeticIDs4.Count > 0)
			{
				currentCosmetics.Glasses = unlockedCosmeticIDs4[0];
			}
			else
			{
				currentCosmetics.Glasses = 0;
			}
		}
		if (!this.IsInitialWheel(currentCosmetics.Wheel))
		{
			List<int> unlockedCosmeticIDs5 = this.GetUnlockedCosmeticIDs(CosmeticItemType.Wheel);
			if (unlockedCosmeticIDs5.Count > 0)
			{
				currentCosmetics.Wheel = unlockedCosmeticIDs5[0];
			}
			else
			{
				currentCosmetics.Wheel = 0;
			}
		}
		if (!this.IsInitialParaglider(currentCosmetics.Paraglider))
		{
			List<int> unlockedCosmeticIDs6 = this.GetUnlockedCosmeticIDs(CosmeticItemType.Paraglider);
			if (unlockedCosmeticIDs6.Count > 0)
			{
				currentCosmetics.Paraglider = unlockedCosmeticIDs6[0];
			}
			else
			{
				currentCosmetics.Paraglider = 0;
			}
		}
		this.Progression.CurrentCosmetics = currentCosmetics;
	}

	public void LoadProgression()
	{
		string path;
		if (BetaFileLocations.IsBetaBuildInstalled())
		{
			path = BetaFileLocations.folderPathRootLocal;
		}
		else
		{
			path = Application.dataPath;
		}
		// The folder is the beta folder or the data path with the data folder names removed; the
		// file name is appended with no separator added.
		string extensionPath = Path.Combine(path.Replace("/Zeepkist_Data", "").Replace("/ZeepkistVR_Data", ""));
		string progressionPath = extensionPath + this.ProgressionFile;
		// A missing file gives an empty string, which the reader turns into null, and a truncated or
		// malformed one is read as null too. Both are handled below as a missing or corrupt file.
		string json = File.Exists(progressionPath) ? File.ReadAllText(progressionPath) : string.Empty;
		try
		{
			this.Progression = JsonConvert.DeserializeObject<ProgressionManager.ProgressionInfo>(json);
		}
		catch (JsonException)
		{
			this.Progression = null;
		}
		// A new ProgressionInfo is saved at once, so the file exists afterwards; when this runs
		// from Start, its Build of 0 then triggers the reset there.
		if (this.Progression == null)
		{
			Debug.LogWarning("[PROGRESSION] Progression file was missing or corrupt, creating new.");
			this.Progression = new ProgressionManager.ProgressionInfo();
			this.SaveProgression();
			return;
		}
		string str = "[PROGRESSION] Loaded ";
		Dictionary<string, ProgressionManager.AdventureTime> adventureTimes = this.Progression.AdventureTimes;
		// A file without adventure times leaves the count empty.
		Debug.LogWarning(str + ((adventureTimes != null) ? adventureTimes.Count.ToString() : null) + " Adventure Times");
	}

	public void SaveProgression()
	{
		// Written through Newtonsoft.Json, so the Dictionary of adventure times is kept too.
		string json = JsonConvert.SerializeObject(this.Progression);
		string path;
		if (BetaFileLocations.IsBetaBuildInstalled())
		{
			path = BetaFileLocations.folderPathRootLocal;
		}
		else
		{
			path = Application.dataPath;
		}
		// Uses the same folder rule as LoadProgression; the file is overwritten whole, and write
		// errors are not caught here.
		string extensionPath = Path.Combine(path.Replace("/Zeepkist_Data", "").Replace("/ZeepkistVR_Data", ""));
		File.WriteAllText(extensionPath + this.ProgressionFile, json);
	}

	/// <summary>
	/// Returns the stored entry itself, or null when the level has none, reloading from disk first
	/// if Progression is null.
	/// </summary>
	public ProgressionManager.AdventureTime GetAdventureTime(string leveluid)
	{
		if (this.Progression == null)
		{
			this.LoadProgression();
		}
		if (this.Progression.AdventureTimes.ContainsKey(leveluid))
		{
			return this.Progression.AdventureTimes[leveluid];
		}
		return null;
	}

	public void SetAdventureTime(string leveluid, float time, List<WinCompare.SplitTime> splits)
	{
		if (this.Progression == null)
		{
			this.LoadProgression();
		}
		// For a level's first time, the entry is stored with the time, and the splits list is
		// padded with nulls to ten (the caller's own list, when one is given). Each null becomes
		// -1 in both Splits and velocities, e.g. 3 splits store their 3 values followed by seven
		// -1 entries.
		if (!this.Progression.AdventureTimes.ContainsKey(leveluid))
		{
			this.Progression.AdventureTimes.Add(leveluid, new ProgressionManager.AdventureTime
			{
				LevelUID = leveluid,
				Time = time,
				Splits = new List<float>(),
				velocities = new List<float>()
			});
			if (splits == null)
			{
				splits = new List<WinCompare.SplitTime>();
			}
			while (splits.Count < 10)
			{
				splits.Add(null);
			}
			using (List<WinCompare.SplitTime>.Enumerator enumerator = splits.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					WinCompare.SplitTime split = enumerator.Current;
					if (split == null)
					{
						this.Progression.AdventureTimes[leveluid].Splits.Add(-1f);
						this.Progression.AdventureTimes[leveluid].velocities.Add(-1f);
					}
					else
					{
						this.Progression.AdventureTimes[leveluid].Splits.Add(split.CurrentTime);
						this.Progression.AdventureTimes[leveluid].velocities.Add(split.Velocity);
					}
				}
				return;
			}
		}
		// A later time replaces the best when none is stored (time ≤ 0) or when it is lower; only
		// split slots still negative are then filled, so recorded splits stay when the time
		// improves. Nothing is saved to disk here.
		if (this.Progression.AdventureTimes[leveluid].Time <= 0f || time < this.Progression.AdventureTimes[leveluid].Time)
		{
			this.Progression.AdventureTimes[leveluid].Time = time;
			for (int i = 0; i < this.Progression.AdventureTimes[leveluid].Splits.Count; i++)
			{
				if (this.Progression.AdventureTimes[leveluid].Splits[i] < 0f && splits != null && i < splits.Count && splits[i] != null)
				{
					this.Progression.AdventureTimes[leveluid].Splits[i] = splits[i].CurrentTime;
					this.Progression.AdventureTimes[leveluid].velocities[i] = splits[i].Velocity;
				}
			}
		}
	}

	/// <summary>
	/// The medal of a finish time on a level: the fastest of the level's medal times that the time
	/// is within, Finished above them all, HelaasPindakaas without a time.
	/// </summary>
	public static LevelModeBase.MedalType GetMedal(LevelScriptableObject level, float time)
	{
		if (time <= 0f)
		{
			return LevelModeBase.MedalType.HelaasPindakaas;
		}
		// The checks run from the fastest medal down, so the first bound met wins: e.g. 50 with an
		// author time of 45 and gold of 55 gives Gold, and a time equal to a bound earns that
		// medal.
		if (time <= level.TimeAuthor)
		{
			return LevelModeBase.MedalType.Author;
		}
		if (time <= level.TimeGold)
		{
			return LevelModeBase.MedalType.Gold;
		}
		if (time <= level.TimeSilver)
		{
			return LevelModeBase.MedalType.Silver;
		}
		if (time <= level.TimeBronze)
		{
			return LevelModeBase.MedalType.Bronze;
		}
		return LevelModeBase.MedalType.Finished;
	}

	/// <summary>
	/// The medal of the best time kept for the level.
	/// </summary>
	public LevelModeBase.MedalType GetAdventureMedal(LevelScriptableObject level)
	{
		ProgressionManager.AdventureTime best = this.GetAdventureTime(level.UID);
		// A level with no stored time passes 0, which gives HelaasPindakaas.
		return ProgressionManager.GetMedal(level, (best != null) ? best.Time : 0f);
	}

	public bool HasLevelCompleted(string leveluid)
	{
		// False when Progression or its list is null; nothing is loaded here.
		return this.Progression != null && this.Progression.CompletedLevels != null && this.Progression.CompletedLevels.Contains(leveluid);
	}

	public void SetLevelCompleted(string leveluid)
	{
		// Loads when needed and adds the UID once; the change is not written to disk.
		if (this.Progression == null)
		{
			this.LoadProgression();
		}
		if (this.HasLevelCompleted(leveluid))
		{
			return;
		}
		this.Progression.CompletedLevels.Add(leveluid);
	}

	public bool HasLevelUnlocked(string leveluid)
	{
		return this.Progression != null && this.Progression.UnlockedLevels != null && this.Progression.UnlockedLevels.Contains(leveluid);
	}

	public void SetLevelUnlocked(string leveluid)
	{
		if (this.Progression == null)
		{
			this.LoadProgression();
		}
		if (this.HasLevelUnlocked(leveluid))
		{
			return;
		}
		this.Progression.UnlockedLevels.Add(leveluid);
	}

	public bool HasLevelPieceUnlocked(int id)
	{
		// True only when Builder.AL exists and its unlocked block count has reached the gate count
		// of the current set.
		return Builder.AL && Builder.AL.NumUnlockedBlocks() >= Builder.AL.NumberOfgatesInCurrentSet();
	}

	public CosmeticIDs GetAdventureCosmetics()
	{
		if (this.Progression != null)
		{
			return this.Progression.CurrentCosmetics;
		}
		return null;
	}

	public void SaveAdventureCosmetics(CosmeticIDs cosmetics)
	{
		if (this.Progression != null)
		{
			this.Progression.CurrentCosmetics = cosmetics;
			this.SaveProgression();
		}
	}

	public void UnlockCosmetics(CosmeticItemType familyType, List<int> unlocks, bool immediatelySaveProgression = true)
	{
		// GetUnlockedCosmeticIDs returns the stored list itself, so new IDs go straight into
		// Progression and the switch reassigns the same list; an unknown family gets a fresh list
		// that is not stored. IDs already present are skipped, and passing false for
		// immediatelySaveProgression batches unlocks, as UnlockInitialCosmetics does.
		if (this.Progression == null)
		{
			this.Progression = new ProgressionManager.ProgressionInfo();
		}
		List<int> unlockedIds = this.GetUnlockedCosmeticIDs(familyType);
		if (unlockedIds == null)
		{
			unlockedIds = new List<int>();
		}
		foreach (int id in unlocks)
		{
			if (!unlockedIds.Contains(id))
			{
				unlockedIds.Add(id);
			}
		}
		switch (familyType)
		{
		case CosmeticItemType.Zeepkist:
			this.Progression.UnlockedZeepkists = unlockedIds;
			break;
		case CosmeticItemType.Hat:
			this.Progression.UnlockedHats = unlockedIds;
			break;
		case CosmeticItemType.Glasses:
			this.Progression.UnlockedGlasses = unlockedIds;
			break;
		case CosmeticItemType.BodyPaint:
			this.Progression.UnlockedColors = unlockedIds;
			break;
		case CosmeticItemType.Wheel:
			this.Progression.UnlockedWheels = unlockedIds;
			break;
		case CosmeticItemType.Paraglider:
			this.Progression.UnlockedParagliders = unlockedIds;
			break;
		case CosmeticItemType.Horn:
			this.Progression.UnlockedHorns = unlockedIds;
			break;
		}
		if (immediatelySaveProgression)
		{
			this.SaveProgression();
		}
	}

	/// <summary>
	/// Adds the IDs of every cosmetic a level hands out, directly or through its packs, to the
	/// matching list of gifts, each ID once.
	/// </summary>
	public void AddCosmeticsFromLevelInternal(CosmeticUnlocks unlocks, GiftInfo gifts, string levelUID)
	{
		this.AddGiftIDs(unlocks, gifts);
		foreach (SteamWorkshopPack pack in unlocks.PacksToUnlock)
		{
			this.AddGiftIDs(pack.CosmeticsInPack, gifts);
		}
	}

	private void AddGiftIDs(CosmeticUnlocks unlocks, GiftInfo gifts)
	{
		this.AddGiftIDs(unlocks.CosmeticZeepkist, gifts.ZeepkistGifts);
		this.AddGiftIDs(unlocks.CosmeticHat, gifts.HatGifts);
		this.AddGiftIDs(unlocks.CosmeticColor, gifts.ColorGifts);
		this.AddGiftIDs(unlocks.CosmeticGlasses, gifts.GlassesGifts);
		this.AddGiftIDs(unlocks.CosmeticWheels, gifts.WheelGifts);
		this.AddGiftIDs(unlocks.CosmeticParagliders, gifts.ParaglidersGifts);
		this.AddGiftIDs(unlocks.CosmeticHorn, gifts.HornGifts);
	}

	/// <summary>
	/// Null entries are skipped; the target list is filled in place.
	/// </summary>
	private void AddGiftIDs(List<CosmeticItemBase> items, List<int> ids)
	{
		foreach (CosmeticItemBase cosmeticItemBase in items)
		{
			if (cosmeticItemBase != null && !ids.Contains(cosmeticItemBase.Id))
			{
				ids.Add(cosmeticItemBase.Id);
			}
		}
	}

	/// <summary>
	/// WreckingBall and Normal count as unlocked without a lookup; the six other families need
	/// their ID in the unlocked list of the item's FamilyType, and any other item type counts as
	/// locked.
	/// </summary>
	public bool IsCosmeticUnlocked(CosmeticItemBase item)
	{
		return item is WreckingBall || item is Normal || ((item is Hat || item is Glasses || item is BodyPaint || item is Wheel || item is Paraglider || item is Horn) && this.GetUnlockedCosmeticIDs(item.FamilyType).Contains(item.Id));
	}

	/// <summary>
	/// Returns the stored list itself, creating it when missing, and creating Progression with a
	/// logged error when that is missing; callers that add to the list change the saved progress.
	/// Unknown families give null.
	/// </summary>
	public List<int> GetUnlockedCosmeticIDs(CosmeticItemType familyType)
	{
		if (this.Progression == null)
		{
			Debug.LogError("Progression missing when attempting to get unlocked cosmetics!");
			this.Progression = new ProgressionManager.ProgressionInfo();
		}
		switch (familyType)
		{
		case CosmeticItemType.Zeepkist:
			if (this.Progression.UnlockedZeepkists == null)
			{
				this.Progression.UnlockedZeepkists = new List<int>();
			}
			return this.Progression.UnlockedZeepkists;
		case CosmeticItemType.Hat:
			if (this.Progression.UnlockedHats == null)
			{
				this.Progression.UnlockedHats = new List<int>();
			}
			return this.Progression.UnlockedHats;
		case CosmeticItemType.Glasses:
			if (this.Progression.UnlockedGlasses == null)
			{
				this.Progression.UnlockedGlasses = new List<int>();
			}
			return this.Progression.UnlockedGlasses;
		case CosmeticItemType.BodyPaint:
			if (this.Progression.UnlockedColors == null)
			{
				this.Progression.UnlockedColors = new List<int>();
			}
			return this.Progression.UnlockedColors;
		case CosmeticItemType.Wheel:
			if (this.Progression.UnlockedWheels == null)
			{
				this.Progression.UnlockedWheels = new List<int>();
			}
			return this.Progression.UnlockedWheels;
		case CosmeticItemType.Paraglider:
			if (this.Progression.UnlockedParagliders == null)
			{
				this.Progression.UnlockedParagliders = new List<int>();
			}
			return this.Progression.UnlockedParagliders;
		case CosmeticItemType.Horn:
			if (this.Progression.UnlockedHorns == null)
			{
				this.Progression.UnlockedHorns = new List<int>();
			}
			return this.Progression.UnlockedHorns;
		default:
			return null;
		}
	}

	/// <summary>
	/// Each IsInitial check scans its family's initial list for the ID.
	/// </summary>
	public bool IsInitialZeepkist(int id)
	{
		foreach (CosmeticItemBase cosmeticItemBase in this.InitialZeepkists)
		{
			if (cosmeticItemBase.Id == id)
			{
				return true;
			}
		}
		return false;
	}

	public bool IsInitialHat(int id)
	{
		using (List<CosmeticItemBase>.Enumerator enumerator = this.InitialHats.GetEnumerator())
		{
			while (enumerator.MoveNext())
			{
				if (enumerator.Current.Id == id)
				{
					return true;
				}
			}
		}
		return false;
	}

	public bool IsInitialColor(int id)
	{
		using (List<CosmeticItemBase>.Enumerator enumerator = this.InitialColors.GetEnumerator())
		{
			while (enumerator.MoveNext())
			{
				if (enumerator.Current.Id == id)
				{
					return true;
				}
			}
		}
		return false;
	}

	public bool IsInitialGlasses(int id)
	{
		using (List<CosmeticItemBase>.Enumerator enumerator = this.InitialGlasses.GetEnumerator())
		{
			while (enumerator.MoveNext())
			{
				if (enumerator.Current.Id == id)
				{
					return true;
				}
			}
		}
		return false;
	}

	public bool IsInitialWheel(int id)
	{
		using (List<CosmeticItemBase>.Enumerator enumerator = this.InitialWheels.GetEnumerator())
		{
			while (enumerator.MoveNext())
			{
				if (enumerator.Current.Id == id)
				{
					return true;
				}
			}
		}
		return false;
	}

	public bool IsInitialParaglider(int id)
	{
		using (List<CosmeticItemBase>.Enumerator enumerator = this.InitialParagliders.GetEnumerator())
		{
			while (enumerator.MoveNext())
			{
				if (enumerator.Current.Id == id)
				{
					return true;
				}
			}
		}
		return false;
	}

	public bool IsInitialHorn(int id)
	{
		using (List<CosmeticItemBase>.Enumerator enumerator = this.InitialHorns.GetEnumerator())
		{
			while (enumerator.MoveNext())
			{
				if (enumerator.Current.Id == id)
				{
					return true;
				}
			}
		}
		return false;
	}

	public void VersionChanged(int previousBuild, int newBuild)
	{
		// Builds below 42 lose all progress; builds 42 to 57 only drop two fixed level UIDs from
		// the unlocked and completed lists, the first match of each; later builds keep everything.
		if (previousBuild < 42)
		{
			this.ResetProgress();
			return;
		}
		if (previousBuild <= 57)
		{
			int firstUnlockedIndex = this.Progression.UnlockedLevels.IndexOf("31f47ad2-6808-4676-92c0-44108c0da3cf");
			if (firstUnlockedIndex >= 0)
			{
				this.Progression.UnlockedLevels.RemoveAt(firstUnlockedIndex);
			}
			int secondUnlockedIndex = this.Progression.UnlockedLevels.IndexOf("1d6f884a-31b5-487a-b33b-9cfd1daa30a0");
			if (secondUnlockedIndex >= 0)
			{
				this.Progression.UnlockedLevels.RemoveAt(secondUnlockedIndex);
			}
			int firstCompletedIndex = this.Progression.CompletedLevels.IndexOf("31f47ad2-6808-4676-92c0-44108c0da3cf");
			if (firstCompletedIndex >= 0)
			{
				this.Progression.CompletedLevels.RemoveAt(firstCompletedIndex);
			}
			int secondCompletedIndex = this.Progression.CompletedLevels.IndexOf("1d6f884a-31b5-487a-b33b-9cfd1daa30a0");
			if (secondCompletedIndex >= 0)
			{
				this.Progression.CompletedLevels.RemoveAt(secondCompletedIndex);
			}
		}
	}

	public void ResetProgress()
	{
		// Replaces all progress with a new ProgressionInfo and writes it at once.
		this.Progression = new ProgressionManager.ProgressionInfo();
		this.SaveProgression();
	}

	/// <summary>
	/// The public fields of these classes are saved; a new ProgressionInfo starts with empty lists.
	/// </summary>
	[Serializable]
	public class AdventureTime
	{
		public string LevelUID;
		public float Time;
		/// <summary>
		/// Splits and velocities run in parallel, one entry per split, with -1 where no split was
		/// recorded.
		/// </summary>
		public List<float> Splits;
		public List<float> velocities;
	}

	[Serializable]
	public class ProgressionInfo
	{
		/// <summary>
		/// Version, Patch and Build start at 0 in a new instance.
		/// </summary>
		public int Version;

		public int Patch;

		public int Build;

		public CosmeticIDs CurrentCosmetics = new CosmeticIDs();

		public Dictionary<string, ProgressionManager.AdventureTime> AdventureTimes = new Dictionary<string, ProgressionManager.AdventureTime>();

		public List<string> CompletedLevels = new List<string>();

		public List<string> UnlockedLevels = new List<string>();

		/// <summary>
		/// The unlocked ID lists start null, and GetUnlockedCosmeticIDs creates each one on first
		/// use.
		/// </summary>
		public List<int> UnlockedZeepkists;

		public List<int> UnlockedHats;

		public List<int> UnlockedColors;

		public List<int> UnlockedGlasses;

		public List<int> UnlockedWheels;

		public List<int> UnlockedParagliders;

		public List<int> UnlockedHorns;
	}
}
