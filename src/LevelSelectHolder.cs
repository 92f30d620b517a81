using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The lobby playlist: its levels, the current and next index, and which levels were played.
/// </summary>
public class LevelSelectHolder : MonoBehaviour
{
	public static LevelSelectHolder Instance;

	public LevelScriptableObject[] levels = new LevelScriptableObject[0];
	public int LevelCurrent;
	public int LevelNext;
	public bool ChallengeMode;
	public List<int> playedIndexes = new List<int>();
	public int[] unplayed = new int[0];

	private void Awake()
	{
		Instance = this;
	}

	/// <summary>
	/// Counts the current level as played.
	/// </summary>
	public void ChangeLevels()
	{
		if (!playedIndexes.Contains(LevelCurrent))
			playedIndexes.Add(LevelCurrent);
		unplayed = CreateUnplayedLevelsIndexArray();
	}

	public int[] CreateUnplayedLevelsIndexArray()
	{
		List<int> indices = new List<int>();
		for (int i = 0; i < levels.Length; i++)
		{
			if (!playedIndexes.Contains(i))
				indices.Add(i);
		}
		return indices.ToArray();
	}
}
