/*
 * Fills four medal signs with times looked up in the adventure level collection for a Level built
 * around a LevelInfo named "SP Finished Adventure". Nothing is written when the collection is
 * unassigned.
 */
using UnityEngine;
using TMPro;

public class MedalCounterSign : MonoBehaviour
{
	public LevelCollectionScriptableObject allAdventureLevelsSO;

	public TextMeshPro bronzeText;

	public TextMeshPro silverText;

	public TextMeshPro goldText;

	public TextMeshPro authorText;

	public void Start()
	{
		if (allAdventureLevelsSO != null)
		{
			LevelInfo levelInfo = new LevelInfo();
			levelInfo.internalGameObjectName = "SP Finished Adventure";
			Level level = new Level(levelInfo);
			// LevelInfo is read out, edited and assigned back to the level before the lookups use
			// it.
			LevelInfo levelInfo2 = level.LevelInfo;
			levelInfo2.level_name = "authorTime = 30.000000, silverTime = 40.000000, bronzeTime = 50.000000";
			level.LevelInfo = levelInfo2;
			// Each text receives the lookup of the same name: author, bronze, silver, gold.
			this.authorText.text = level.GetLevelAuthorTime(allAdventureLevelsSO.collection).ToString();
			this.bronzeText.text = level.GetLevelBronzeTime(allAdventureLevelsSO.collection).ToString();
			this.silverText.text = level.GetLevelSilverTime(allAdventureLevelsSO.collection).ToString();
			this.goldText.text = level.GetLevelGoldTime(allAdventureLevelsSO.collection).ToString();
		}
	}
}
