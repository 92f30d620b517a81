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
}
