using UnityEngine;

public class LevelScriptableObject : ScriptableObject
{
	public string[] GetOldLevelData()
	{
		return new string[0];
	}

	public void LoadLevelData()
	{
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
}
