using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Shared state of the level editor: the selection, the global rotate and scale modes, the file
/// browser settings and the level being edited.
/// </summary>
public static class DataContainer
{
	public const string FILE_EXTENSION = ".json";

	/// <summary>
	/// The open editor's selected blocks; empty outside the editor.
	/// </summary>
	public static List<BlockProperties> selectedBlocks => Object.FindObjectOfType<LEV_Selection>()?.list ?? new List<BlockProperties>();

	public static HashSet<string> takenBlockIDs = new HashSet<string>();

	public static bool globalScalingMode;

	public static bool globalRotationMode;

	public static bool AlwaysUseLastSelectedPivot;

	public static float defaultFoV = 60f;

	public static bool SAVED_THUMBNAIL;

	public static int BlocksAreBeingKilledCounter;

	public static bool sortByAbc;

	public static bool SHOULD_SANITIZE_FILENAMES = true;

	/// <summary>
	/// The data folder, ending in a separator.
	/// </summary>
	public static string path => Application.persistentDataPath + "/";

	public static GlobalVariables.LevelData level => GlobalVariables.Instance.level;
}
