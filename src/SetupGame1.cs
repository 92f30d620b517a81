/*
 * Prepares the first player's screen and the race info when a race starts. DoStart calls the
 * manager's own start and sizes player one's screen pointer from a saved file. In co-op it turns
 * on orange mode on the first two screens. It then starts the coroutine that sets
 * displayedRaceInfo a frame later; DoLoad starts only that coroutine. StringToFloat parses numbers
 * the same way on every locale.
 */
using FMODUnity;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using TMPro;
using UnityEngine;
using Object = UnityEngine.Object;
using UnityEngine.Networking;
using Steamworks;

using Random = UnityEngine.Random;

public partial class SetupGame1 : MonoBehaviour
{
	public SkyboxManager skybox;

	public static readonly string SPLIT_RE;

	public static readonly string LINE_SPLIT_RE;

	public static readonly char[] TRIM_CHARS;

	public BlockList globalBlockList;

	public PlayerManager manager;

	public GameMaster gameMaster;

	public Spawns spawns;

	public SetupCar soapboxPrefab;

	public PlayerScreenPointer playerScreenPrefab;

	public DirectoryInfo dir;

	public bool everythingLoaded;

	public bool displayedRaceInfo;

	public bool didStart;

	public float lastInterval;

	public int bigi;

	public float t;

	public string filePath;

	public bool isGood;

	public string[] lines;

	public float loadingTime;

	public float waitingTime;

	public string levelName;

	public List<List<float>> blockFile;

	public char[] tempCharArr;

	public float tempFloat;

	public float power;

	public int commaPosition;

	public int afterCommaTracker;

	public bool inverted;

	public int amountOfCommas;

	public string[] tempValues;

	public void Awake()
	{
	}

	[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public void DoStart()
    {
		Debug.Log("BAN HAMMER MAN WILL STRIKE!");

		this.manager.DoStart();
		// Only player index 0 is sized here.
		this.DoProperScreenPointerSize(0, this.manager.playerScreens[0]);
		// Co-op reads playerScreens[1], so the list must hold at least two screens in that mode.
		if (GameModeManager.GetGameMode() is CoOpGameMode)
		{
			this.manager.playerScreens[0].orangeMode.SetActive(true);
			this.manager.playerScreens[1].orangeMode.SetActive(true);
		}
		base.StartCoroutine(this.DisplayRaceinfo());
	}

	public void Update()
    {
	}

	/// <summary>
	/// Marks the race info as shown one frame after the start, once the screens are set up.
	/// </summary>
	public global::System.Collections.IEnumerator DisplayRaceinfo()
	{
		yield return null;
		this.displayedRaceInfo = true;
	}

	public void DoLoadSetup(string name)
    {
	}

	[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public float StringToFloat(string theValue)
	{
		float result;
		// With the invariant culture, "1.5" parses alike on every locale; NumberStyles.Any also
		// accepts thousands separators and a currency symbol.
		if (float.TryParse(theValue, NumberStyles.Any, CultureInfo.InvariantCulture, out result))
		{
			return result;
		}
		// Text that does not parse gives -1000, so a parsed -1000 and a failure look the same to
		// the caller.
		return -1000f;
	}

	[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public void DoLoad()
	{
		base.StartCoroutine(this.DisplayRaceinfo());
	}

	[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public void BadShit()
    {
    }

	[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public void DoProperScreenPointerSize(int playerIndex, PlayerScreenPointer screen)
	{
		GameSizeSaver gameSizeSaver = new GameSizeSaver();
		// The file name is 1-based, so index 0 reads player_1_size.moss under persistentDataPath;
		// a missing file leaves the screen as it is.
		if (File.Exists(Application.persistentDataPath + "/player_" + (playerIndex + 1).ToString() + "_size" + ".moss"))
		{
			Debug.Log("it exists");
			gameSizeSaver = (GameSizeSaver)DataClass.Load(Application.persistentDataPath + "/player_" + (playerIndex + 1).ToString() + "_size" + ".moss");
			Debug.Log(gameSizeSaver.Identifier);
			Debug.Log(gameSizeSaver.size);
			Debug.Log(gameSizeSaver.show_size);
			// The saved size scales the pointer evenly on all three axes.
			screen.size.GetComponent<RectTransform>().localScale = new Vector3(gameSizeSaver.size, gameSizeSaver.size, gameSizeSaver.size);
			screen.viewPortMask.SetActive(gameSizeSaver.show_size);
			if (!gameSizeSaver.show_size)
			{
				// With the viewport mask hidden, place takes 1.1 divided by size on x and y, for
				// example 0.55 for a size of 2, and 0.001 on z.
				screen.place.GetComponent<RectTransform>().localScale = new Vector3(1.1f / gameSizeSaver.size, 1.1f / gameSizeSaver.size, 0.001f);
			}
		}
	}
}
