using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A block placed in a level, with what the level file says about it: its ids, its parent, its
/// intro, its marble look and its difficulty.
/// </summary>
public class LevelBlock : Replayable
{
	public enum BlockType
	{
		Regular,
		MarbleWithFlags,
		Trophy
	}

	public enum IntroType
	{
		None,
		Custom
	}

	/// <summary>
	/// A stage number's count of placed blocks and the text that shows it.
	/// </summary>
	[Serializable]
	public class StageNumber
	{
		public string text;

		public int assetCount;
	}

	/// <summary>
	/// The block counts per stage number of a level.
	/// </summary>
	[Serializable]
	public class NumberHolder
	{
		public List<StageNumber> numberHolders = new List<StageNumber>();
	}

	[Header("Block")]
	public BlockType type;

	public int sortOrder;

	public int groundMaterial;

	/// <summary>
	/// On a prefab: how many copies of it the loaded level holds so far.
	/// </summary>
	public int assetCount;

	public bool indestructable;

	[Header("Ids")]
	public string GUID;

	public string originalGUID;

	public int originalStageID;

	public int originalAssetInstance;

	public string startAtObjectGuid;

	public int startAtObjectStageNumber;

	public NumberHolder numberHolder;

	public int subNumber;

	[Header("Intro")]
	public float timeToIntro;

	public string customIntroOutro;

	public IntroType introType;

	public Transform introStart;

	[Header("Settings")]
	public string marbleColor;

	public string marblePattern;

	public DifficultyLevel cubeHideOnDifficulty;

	public int timedLoopState;

	/// <summary>
	/// The replay id of the prefab; each copy adds its instance count.
	/// </summary>
	public string GetReplayID()
	{
		return name;
	}
}
