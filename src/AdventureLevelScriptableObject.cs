using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Unlock lists run from the hardest medal to plain finishing; any list may be empty.
/// </summary>
public class AdventureLevelScriptableObject : LevelScriptableObject
{
	public AdventureLevelScriptableObject()
	{
	}

	[Header("Unlock Cosmetics")]
	public List<CosmeticItemBase> UnlockListAuthor;

	public List<CosmeticItemBase> UnlockListGold;

	public List<CosmeticItemBase> UnlockListSilver;

	public List<CosmeticItemBase> UnlockListBronze;

	public List<CosmeticItemBase> UnlockListFinished;

	[Header("Next / Previous Levels")]
	public List<AdventureLevelScriptableObject> PreviousLevels;

	public List<AdventureLevelScriptableObject> UnlockLevels;

	[Header("Adventure Map")]
	public int id;

	public int garageNumber;

	/// <summary>
	/// The prize for beating a time, and the prize of each tier in the order of the unlock lists.
	/// </summary>
	public (CosmeticItemBase prize, float time) trophy;

	public List<(CosmeticItemBase prize, float time)> unlockTierPrizes;
}
