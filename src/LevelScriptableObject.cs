using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;
using Steamworks.Ugc;
using UnityEngine;

public class LevelScriptableObject : ScriptableObject
{
	public string[] GetOldLevelData()
	{
		return new string[0];
	}

	/// <summary>
	/// Reads the level's lines into LevelData: a level under test from the level code that the
	/// editor handed over, an adventure level from the lines copied from it, any other from its
	/// level file.
	/// </summary>
	public void LoadLevelData()
	{
		this.LevelData = this.IsTestLevel ? Regex.Split(this.JSON ?? "", GeneralLevelLoader.LINE_SPLIT_RE) : this.UseAvonturenLevel ? this.LevelData : LevelLoader.GetLines(this.Name);
	}

	/// <summary>
	/// Only LevelData is copied, and the array reference is shared, not cloned, so edits through
	/// either object show in both.
	/// </summary>
	public virtual void Copy(LevelScriptableObject from)
	{
		this.LevelData = from.LevelData;
	}

	public string GetLevelByAuthorString()
	{
		return LevelHelpers.ToLocalisedAuthor(this.Author);
	}

	[Header("Non-Adventure")]
	public string Path;

	public string UID;

	public ulong WorkshopID;

	[Header("Level Data")]
	public string[] LevelData;

	/// <summary>
	/// The single-string v15 form sits alongside the array form, and useLevelV15Data picks between
	/// them.
	/// </summary>
	public string LevelDataV15;

	public bool useLevelV15Data;

	[Header("Resource Path v16+")]
	public string levelResourcePathV16;

	public bool resourcePathLevel;

	[Header("Level Info")]
	public string Name;

	public string Author;

	/// <summary>
	/// By the header ratios, TimeAuthor 60 gives gold 66, silver 72 and bronze 81.
	/// </summary>
	[Header("Times - Gold: x1.1 - Silver: x1.2 - Bronze: x1.35")]
	public float TimeAuthor;

	public float TimeGold;

	public float TimeSilver;

	public float TimeBronze;

	[Header("Images")]
	public Sprite Thumbsprite;

	public LevelModeBase ModePrefab;

	public bool IsAdventureLevel;

	/// <summary>
	/// Kept separate from IsAdventureLevel; both are set by hand.
	/// </summary>
	public bool UseAvonturenLevel;

	public bool IsValidated;

	public bool IsTestLevel;

	/// <summary>
	/// A mapper who worked on the level.
	/// </summary>
	[Serializable]
	public class Mapper
	{
		public string steamName;

		public ulong steamID;
	}

	/// <summary>
	/// A value that is worked out once and then kept.
	/// </summary>
	[Serializable]
	public class CachedBool
	{
		public bool cachedValue;

		public bool CachedValue
		{
			get { return cachedValue; }
		}
	}

	/// <summary>
	/// The level's name, author, UID, workshop item and file under the names other scripts use.
	/// </summary>
	public string levelName
	{
		get { return Name; }
		set { Name = value; }
	}

	public string LevelName
	{
		get { return Name; }
	}

	public string author
	{
		get { return Author; }
		set { Author = value; }
	}

	public string levelAuthor
	{
		get { return Author; }
	}

	public string LevelUID
	{
		get { return UID; }
		set { UID = value; }
	}

	public ulong workshopId
	{
		get { return WorkshopID; }
	}

	public ulong workshopFileId
	{
		get { return WorkshopID; }
	}

	public bool isWorkshopLevel
	{
		get { return WorkshopID != 0; }
	}

	public string Pathname
	{
		get { return Path; }
	}

	[Header("Loaded Level")]
	public string levelID;

	public string psuedoUID;

	public string adventureUID;

	public string levelInitials;

	public string carName;

	public float finishTime;

	public List<Mapper> mappers;

	/// <summary>
	/// The Steam id of the level's author.
	/// </summary>
	public ulong SteamID;

	public string thumbnailImageFile;

	/// <summary>
	/// The folder the level sits in, as the level browser shows it.
	/// </summary>
	public DirectoryOrLevel parentDirectory;

	public bool isLobby;

	public bool isTimetrial;

	public bool realTime;

	public bool isOfficialLevel;

	public bool isLocalLevel;

	public bool isCachedWorkshopLevel;

	[Header("Level File")]
	public bool loadedFromFile;

	public string fromFilename;

	[Newtonsoft.Json.JsonIgnore]
	public FileInfo systemFileInfo;

	public DateTime fileLastEdited;

	public string[] valueArr;

	public string[] blockStringArr;

	/// <summary>
	/// The installed workshop folder of the level, and the data the workshop gave for it.
	/// </summary>
	public string workshopDirectory;

	public object baseDataHolder;

	/// <summary>
	/// The level's v15 data read into its JSON form.
	/// </summary>
	public v15LevelJSON ToV15DataJSON()
	{
		return JsonUtility.FromJson<v15LevelJSON>(LevelDataV15);
	}

	public bool HasThumbnailImage()
	{
		return !string.IsNullOrEmpty(thumbnailImageFile);
	}

	/// <summary>
	/// The level as JSON, as handed over by the level editor for testing.
	/// </summary>
	public string JSON;

	[Header("Session")]
	public bool IsEditor;

	public BoolReference connected;

	public FloatReference playerCount;

	public CachedBool everythingLoaded = new CachedBool();

	/// <summary>
	/// The workshop item of the online level, once it is known.
	/// </summary>
	public StrongBox<Item?> CurrentLevelItem = new StrongBox<Item?>();

	public GameObject executorBase;

	public GameObject executorSetup;

	public ScriptableObject volumetricProfile;

	/// <summary>
	/// The points for this finish and for the best position.
	/// </summary>
	public int zpoForFinishing;

	public int zpoForHighestPosition;

	[Header("Medal Images")]
	public Sprite helaasPindakaas;

	public Sprite nonMedal;

	public Sprite bronzeImage;

	public Sprite silverImage;

	public Sprite goldImage;

	public Sprite authorImage;

	public Sprite pbImage;
}
