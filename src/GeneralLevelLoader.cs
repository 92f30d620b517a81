/*
 * Builds a level's blocks in the scene from saved data, either for play under a GameMaster or for
 * the level editor under its central object. One of the Prime methods must run first: it stores
 * the target, the skybox and either the raw text lines or the parsed JSON, sets loadType and
 * clears the stage index. DoLoad then reads the line-based format through DoLoad_v14, while
 * DoLoad_v15 walks the JSON keyframables under a LEVELHOLDER object. Each block is spawned from
 * the global block list and given IDs, intro settings, counter or difficulty values and keyframes,
 * after which LOD adjustment is turned back on and the fade-out ended.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;

public partial class GeneralLevelLoader : MonoBehaviour
{
	public LevelScriptableObject GlobalLevel;
	public PlayerManager manager;
	public BlockList globalBlockList;

	/// <summary>
	/// Matches a comma only when an even number of double quotes follows it up to the end of the
	/// line, that is a comma outside a quoted field; FastCSVSplit splits with the same pattern.
	/// </summary>
	public static readonly string SPLIT_RE = @",(?=(?:[^\""]*\""[^\""]*\"")*[^\""]*$)";
	/// <summary>
	/// Matches each of the three line-ending forms, trying \r\n first so a Windows ending counts as
	/// one break.
	/// </summary>
	public static readonly string LINE_SPLIT_RE = @"\r\n|\r|\n";
	public static readonly char[] TRIM_CHARS = {'\"'};

	/// <summary>
	/// Set by the Prime methods; decides whether the loaders write into newGameMaster or into
	/// newCentral.
	/// </summary>
	public GameEditorSwitch loadType = GameEditorSwitch.game;
	public SkyboxManager skybox;

	/// <summary>
	/// Raw level text for the line-based loader: element 0 may be a metadata line, element 1 is the
	/// header and block rows follow.
	/// </summary>
	public string[] lines;
	public v15LevelJSON levelJSON;
	/// <summary>
	/// Sort key handed out by DoLoad_v15, rising by 0.001 per block; it is not reset between loads,
	/// so a later load continues from where the last one stopped.
	/// </summary>
	public float lastInterval;
	public int bigi;
	public float t;
	public bool isGood;
	/// <summary>
	/// Milliseconds spent in DoLoad_v15, summed over every load since Awake set it to zero.
	/// </summary>
	public float loadingTime;
	public bool useV15loading;

	public GameMaster newGameMaster;
	public LODManager lodManager;
	public LEV_LevelEditorCentral newCentral;
	public GameObject levelHolder;

	public enum GameEditorSwitch
	{
		game,
		editor
	}

	/// <summary>
	/// Maps a block's originalStageID to its transform; a later block with the same ID replaces the
	/// earlier entry. Each Prime method and DoLoad_v15 start it afresh.
	/// </summary>
	public Dictionary<int, Transform> levelIndex;

	public void Awake()
	{
		loadingTime = 0;
	}

	public float GetLoadingTime()
	{
		return loadingTime;
	}

	public int GetBIGI()
	{
		return bigi;
	}

	/// <summary>
	/// Sets editor mode and clears the index only; lines, JSON and target objects keep whatever
	/// they held before.
	/// </summary>
	public void PrimeGeneric(string why)
	{
		loadType = GameEditorSwitch.editor;
		levelIndex = new Dictionary<int, Transform>();
	}

	/// <summary>
	/// Stores everything DoLoad needs for a play-mode load and clears isGood and the index, so it
	/// has to be called before DoLoad.
	/// </summary>
	public void PrimeForGameplay(GameMaster theMaster, string[] theLines, SkyboxManager theSkybox)
	{
		isGood = false;
		loadType = GameEditorSwitch.game;
		lines = theLines;
		newGameMaster = theMaster;
		skybox = theSkybox;
		levelIndex = new Dictionary<int, Transform>();
	}

	public void PrimeForLevelEditor(LEV_LevelEditorCentral theCentral, string[] theLines, SkyboxManager theSkybox)
	{
		isGood = false;
		loadType = GameEditorSwitch.editor;
		lines = theLines;
		newCentral = theCentral;
		skybox = theSkybox;
		levelIndex = new Dictionary<int, Transform>();
	}

	/// <summary>
	/// Parses the JSON now and applies the level's legacy timing flag to the master's game balance,
	/// so DoLoad_v15 can read levelJSON directly.
	/// </summary>
	public void PrimeForGameplay_v15(GameMaster theMaster, string new_levelJSON, SkyboxManager theSkybox)
	{
		isGood = false;
		loadType = GameEditorSwitch.game;
		levelJSON = JsonUtility.FromJson<v15LevelJSON>(new_levelJSON);
		newGameMaster = theMaster;
		skybox = theSkybox;
		levelIndex = new Dictionary<int, Transform>();
		theMaster.gameBalance.useLegacyTimer = levelJSON.LegacyTiming;
	}

	public void PrimeForLevelEditor_v15(LEV_LevelEditorCentral theCentral, string new_levelJSON, SkyboxManager theSkybox)
	{
		isGood = false;
		loadType = GameEditorSwitch.editor;
		levelJSON = JsonUtility.FromJson<v15LevelJSON>(new_levelJSON);
		newCentral = theCentral;
		skybox = theSkybox;
		levelIndex = new Dictionary<int, Transform>();
	}

	/// <summary>
	/// Parses the second colon-separated part, e.g. "x:1.5" gives 1.5, so the text needs at least
	/// one colon. On a failed parse TryParse leaves result at 0, which is logged and returned.
	/// </summary>
	public float ParseFloatElse0(string s)
	{
		float result;
		if (!float.TryParse(s.Split(':')[1], out result))
		{
			Debug.LogErrorFormat("Failed To Parse Float, Defaulting to 0 {0}", s);
		}
		return result;
	}

	/// <summary>
	/// Splits a row on commas outside double quotes, e.g. a,"b,c",d gives a, "b,c" and d with the
	/// quotes kept; a null line is read as empty and gives one empty field.
	/// </summary>
	public string[] FastCSVSplit(string line)
	{
		return Regex.Split(line ?? "", ",(?=(?:[^\"]*\"[^\"]*\")*[^\"]*$)", RegexOptions.Compiled);
	}

	/// <summary>
	/// Only play mode sets a ground material: the primed master is used first and
	/// GameMaster.Instance is the fallback; with neither, or in editor mode, nothing happens.
	/// </summary>
	public void SetGroundMaterialOnGameMaster(int groundMaterial)
	{
		if (loadType == GameEditorSwitch.game)
		{
			if (newGameMaster != null)
			{
				newGameMaster.SetGroundMaterial(groundMaterial);
				return;
			}
			var instance = GameMaster.Instance;
			if (instance != null)
			{
				instance.SetGroundMaterial(groundMaterial);
			}
		}
	}

	public bool DoLoad_v15()
	{
		float ElapsedTimeInMS;
		// Times the load up to the fade change; the result is logged and added to loadingTime.
		var sw = System.Diagnostics.Stopwatch.StartNew();
		LODManager lODManager;
		if (loadType == GameEditorSwitch.game)
		{
			lODManager = newGameMaster.lodManager;
		}
		else
		{
			lODManager = newCentral.lodManager;
		}
		// LOD adjustment is paused while blocks are created and turned back on after the cleanup
		// calls below.
		lODManager.dynamicallyAdjustLOD = false;
		// All blocks go under one LEVELHOLDER object, reused if present; when it is reused, the
		// FlagZero and FlagZero_stretch objects already in the scene are destroyed first.
		levelHolder = GameObject.Find("LEVELHOLDER");
		levelIndex = new Dictionary<int, Transform>();
		if (levelHolder == null)
		{
			levelHolder = new GameObject("LEVELHOLDER");
		}
		else
		{
			foreach (var flagZero in UnityEngine.Object.FindObjectsOfType<FlagZero>())
			{
				UnityEngine.Object.Destroy(flagZero.gameObject);
			}
			foreach (var flagStretch in UnityEngine.Object.FindObjectsOfType<FlagZero_stretch>())
			{
				UnityEngine.Object.Destroy(flagStretch.gameObject);
			}
		}
		Keyframable keyframable;
		LevelBlock newBlock;
		int assetCount;
		StartGate startGate;
		// The start gate is moved later, when a StartTile_Adv entry is read.
		startGate = newCentral.startGate;

		for (var i = 0; i < levelJSON.Keyframables.Keyframables.Length; ++i)
		{
			KeyframableJSON keyframableJSON = levelJSON.Keyframables.Keyframables[i];
			// Looks up the prefab by the entry's reference name and spawns it at the parsed
			// position and Euler rotation.
			var blockByName = globalBlockList.GetBlockByName(keyframableJSON.reference);
			var blockObject = UnityEngine.Object.Instantiate(blockByName.gameObject, new Vector3(ParseFloatElse0(keyframableJSON.position.x), ParseFloatElse0(keyframableJSON.position.y), ParseFloatElse0(keyframableJSON.position.z)), Quaternion.Euler(ParseFloatElse0(keyframableJSON.rotation.x), ParseFloatElse0(keyframableJSON.rotation.y), ParseFloatElse0(keyframableJSON.rotation.z)));
			newBlock = blockObject.GetComponent<LevelBlock>();
			assetCount = 0;
			// The block list entry at this prefab's sortOrder keeps a running instance count: when
			// that entry is this prefab, this instance is its count plus one, otherwise counting
			// restarts at 0. E.g. a stored 2 makes this instance 3. The count feeds
			// originalAssetInstance and the replay ID.
			if (globalBlockList.blocks[blockByName.GetComponent<LevelBlock>().sortOrder].name == blockByName.name)
			{
				assetCount = globalBlockList.blocks[blockByName.GetComponent<LevelBlock>().sortOrder].GetComponent<LevelBlock>().assetCount + 1;
			}
			globalBlockList.blocks[blockByName.GetComponent<LevelBlock>().sortOrder].GetComponent<LevelBlock>().assetCount = assetCount;
			newBlock.originalStageID = GeneralFunctions.StageNumberFromName(blockByName.name);
			newBlock.GUID = keyframableJSON.guid;
			newBlock.startAtObjectGuid = keyframableJSON.startingObjectGuid;
			// The start stage number, timeToIntro, introType, timeScale and keyframe times are
			// parsed strictly and throw on bad text, unlike the position and rotation fields read
			// through ParseFloatElse0.
			newBlock.startAtObjectStageNumber = int.Parse(keyframableJSON.startingObjectStageNumber);
			newBlock.originalGUID = keyframableJSON.guid;
			newBlock.originalAssetInstance = assetCount;
			// Only marbles keep a colour and pattern; every other block gets empty strings.
			if (blockByName.type == LevelBlock.BlockType.MarbleWithFlags)
			{
				newBlock.marbleColor = keyframableJSON.marbleColor;
				newBlock.marblePattern = keyframableJSON.marblePattern;
			}
			else
			{
				newBlock.marbleColor = string.Empty;
				newBlock.marblePattern = string.Empty;
			}
			newBlock.timeToIntro = float.Parse(keyframableJSON.transform.timeToIntro);
			newBlock.customIntroOutro = keyframableJSON.transform.customIntroOutro;
			newBlock.introType = (LevelBlock.IntroType)int.Parse(keyframableJSON.transform.introType);
			newBlock.introStart.transform.localPosition = new Vector3(ParseFloatElse0(keyframableJSON.transform.introStartPos.x), ParseFloatElse0(keyframableJSON.transform.introStartPos.y), ParseFloatElse0(keyframableJSON.transform.introStartPos.z));
			newBlock.introStart.transform.localRotation = Quaternion.Euler(ParseFloatElse0(keyframableJSON.transform.introStartRot.x), ParseFloatElse0(keyframableJSON.transform.introStartRot.y), ParseFloatElse0(keyframableJSON.transform.introStartRot.z));
			// Marbles and trophies get fixed replay IDs; other blocks get their prefab's replay ID
			// followed by the instance count, e.g. count 3 appends 3.
			if (blockByName.type == LevelBlock.BlockType.MarbleWithFlags)
			{
				newBlock.replayid = "Marble";
			}
			else if (blockByName.type == LevelBlock.BlockType.Trophy)
			{
				newBlock.replayid = "Trophy";
			}
			else
			{
				newBlock.replayid = blockByName.GetReplayID() + assetCount;
			}
			newBlock.replayImpact = 0;
			// Keyframes are only read when the prefab has a Keyframable; each JSON keyframe is
			// added with its interpolation, time, position and Euler rotation.
			if (blockByName.GetComponent<Keyframable>() != null)
			{
				keyframable = newBlock.GetComponent<Keyframable>();
				keyframable.currentTimeScale = float.Parse(keyframableJSON.transform.timeScale.x);
				for (var j = 0; j < keyframableJSON.keyframes.Length; ++j)
				{
					AnimKeyframeJSON animKeyframeJSON = keyframableJSON.keyframes[j];
					var type = (KeyframableValues.Interpolate)int.Parse(animKeyframeJSON.interpolateType);
					keyframable.AddKeyframe(type, float.Parse(animKeyframeJSON.time), new Vector3(ParseFloatElse0(animKeyframeJSON.position.x), ParseFloatElse0(animKeyframeJSON.position.y), ParseFloatElse0(animKeyframeJSON.position.z)), new Vector3(ParseFloatElse0(animKeyframeJSON.rotation.x), ParseFloatElse0(animKeyframeJSON.rotation.y), ParseFloatElse0(animKeyframeJSON.rotation.z)), false, false);
				}
			}
			// Counter blocks get a fresh array sized by the prefab's amount; each modifier names a
			// slot by index and out-of-range slots are ignored, e.g. with amount 3 an index of 5
			// is skipped. SetCounterValue then applies the slots.
			if (blockByName.GetComponent<LevelBlockCounter>() != null)
			{
				newBlock.GetComponent<LevelBlockCounter>().ints = new int[blockByName.GetComponent<LevelBlockCounter>().amount];
				for (var k = 0; k < keyframableJSON.modifiers.Length; k++)
				{
					var modiferJSON = keyframableJSON.modifiers[k];
					int counterIndex = int.Parse(modiferJSON.index);
					if (counterIndex >= 0 && counterIndex < newBlock.GetComponent<LevelBlockCounter>().ints.Length)
					{
						newBlock.GetComponent<LevelBlockCounter>().ints[counterIndex] = int.Parse(modiferJSON.value);
					}
				}
				newBlock.GetComponent<LevelBlockCounter>().SetCounterValue();
			}
			else
			{
				// Other blocks only read the Difficulty and timedLoopState modifiers; any other
				// modifier name is ignored.
				for (var k = 0; k < keyframableJSON.modifiers.Length; k++)
				{
					var modiferJSON = keyframableJSON.modifiers[k];
					if (modiferJSON.index == "Difficulty")
					{
						newBlock.cubeHideOnDifficulty = (DifficultyLevel)int.Parse(modiferJSON.value);
					}
					if (modiferJSON.index == "timedLoopState")
					{
						newBlock.timedLoopState = int.Parse(modiferJSON.value);
					}
				}
			}
			// The adventure start tile also moves the start gate to its local position and
			// rotation.
			if (keyframableJSON.name == "StartTile_Adv")
			{
				startGate.transform.localPosition = new Vector3(ParseFloatElse0(keyframableJSON.position.x), ParseFloatElse0(keyframableJSON.position.y), ParseFloatElse0(keyframableJSON.position.z));
				startGate.transform.localRotation = Quaternion.Euler(ParseFloatElse0(keyframableJSON.rotation.x), ParseFloatElse0(keyframableJSON.rotation.y), ParseFloatElse0(keyframableJSON.rotation.z));
			}
			// With true, SetParent keeps the spawned world position and rotation under
			// LEVELHOLDER.
			newBlock.transform.SetParent(levelHolder.transform, true);
			levelIndex[newBlock.originalStageID] = newBlock.transform;
			newBlock.sortOrderInParent = lastInterval;
			lastInterval += 0.001f;
		}
		newCentral.CleanUpLevel(false);
		newCentral.CleanUpLevel(false);
		lODManager.dynamicallyAdjustLOD = true;

		ElapsedTimeInMS = sw.ElapsedMilliseconds;

		loadingTime += ElapsedTimeInMS;

		// Play mode only ends the fade; editor mode also rechecks the start gate and refreshes the
		// drag-drop surfaces.
		if (loadType == GameEditorSwitch.game)
		{
			newGameMaster.ToggleFadeOut(false);
			Debug.LogError("=========== Level Loaded Okay  in " + ElapsedTimeInMS + " MS ===========");
		}
		else
		{
			newCentral.ToggleFadeOut(false);
			newCentral.startGate.RecheckStartGate();
			newCentral.dragDropper.UpdatePossibleDragDropSurfaces();
			Debug.LogError("=========== Level Loaded Okay  in " + ElapsedTimeInMS + " MS ===========");
		}
		// The start gate's sort order lock is cleared and rechecked in both modes.
		newCentral.startGate.isSortOrderLocked = false;
		newCentral.startGate.CheckSortOrderLock();
		return true;
	}

	public bool DoLoad()
	{
		// A level code's metadata line holds the level's skybox.
		if (skybox != null && lines.Length > 0 && LevelSerializer.IsMetadataLine(lines[0]))
		{
			v15LevelJSON level = LEV_SaveLoad.ReadLevelCode(lines);
			skybox.SetToLevelSkybox(level.skybox, level.skyboxCustom);
		}
		return DoLoad_v14();
	}

	public bool DoLoad_v14()
	{
		// Line 1 must have more than four comma fields before the header is read. Its fields 2 to 4
		// and 7 are used as version parts and a stage id.
		if (lines.Length > 1)
		{
			// The header is split on every comma, quoted or not.
			string[] headerFields = lines[1].Split(',');
			if (headerFields.Length > 4)
			{
				int groundMaterial;
				if (loadType == GameEditorSwitch.game)
				{
					// With a beta block list, the stage in field 7 picks the prefab whose ground
					// material is used; without one, builds outside the editor use material 1 and
					// the editor looks the stage up, dividing field 7 by 100 first when BG.isBeta.
					groundMaterial = ((globalBlockList.isBeta.GetComponent<IsBetaBlockList>() != null) ? globalBlockList.GetBlockByStageID(GeneralFunctions.CorrectIncomingStageFromLevelFile(float.Parse(headerFields[7]))).GetComponent<LevelBlock>().groundMaterial : ((!Application.isEditor) ? 1 : globalBlockList.GetBlockByStageID(GeneralFunctions.CorrectIncomingStageFromLevelFile(float.Parse((!BG.isBeta) ? headerFields[7] : ((float.Parse(headerFields[7]) / 100f).ToString() ?? "")))).GetComponent<LevelBlock>().groundMaterial));
					// The three version fields, quotes trimmed, are joined as text into one
					// integer and also kept as a dotted version, e.g. "1","5","3" give 153 and
					// "1.5.3".
					newGameMaster.gameBalance.levelLoaderMod = int.Parse(global::System.String.Format("{0}{1:00}{2:00}", headerFields[2].Trim('\"'), headerFields[3].Trim('\"'), headerFields[4].Trim('\"')));
					newGameMaster.gameBalance.levelLoaderVersion = string.Format("{0}.{1}.{2}", headerFields[2].Trim('\"'), headerFields[3].Trim('\"'), headerFields[4].Trim('\"'));
					newGameMaster.SetIsPatchedLevel(headerFields[0]);
				}
				else
				{
					// In the editor, field 7 is divided by 100 before the lookup when BG.isBeta.
					if (BG.isBeta)
					{
						groundMaterial = globalBlockList.GetBlockByStageID(GeneralFunctions.CorrectIncomingStageFromLevelFile(float.Parse(headerFields[7]) / 100f)).GetComponent<LevelBlock>().groundMaterial;
					}
					else
					{
						Block blockByStageID;
						if (globalBlockList.isBeta.GetComponent<IsBetaBlockList>() != null)
						{
							blockByStageID = globalBlockList.GetBlockByStageID(GeneralFunctions.CorrectIncomingStageFromLevelFile(float.Parse(headerFields[7])));
							groundMaterial = blockByStageID.GetComponent<LevelBlock>().groundMaterial;
						}
						else
						{
							blockByStageID = globalBlockList.GetBlockByStageID(GeneralFunctions.CorrectIncomingStageFromLevelFile(float.Parse(headerFields[7])));
							groundMaterial = blockByStageID.GetComponent<LevelBlock>().groundMaterial;
						}
					}
					// Field 0 marks an adventure level when it contains the word Adventure.
					newCentral.isAdventureLevel = headerFields[0].Contains("Adventure");
				}
				SetGroundMaterialOnGameMaster(groundMaterial);
			}
		}
		// LOD adjustment is paused during the block loop and turned back on after it.
		var LOD = loadType == GameEditorSwitch.game ? newGameMaster.lodManager : newCentral.lodManager;
		LOD.dynamicallyAdjustLOD = false;
		// Sort key for blocks without a start-at object; it rises by 0.001 per such block in file
		// order.
		float rootSortOrder = 0;
		// Block rows start at line 2, after the header above. GUIDs use i - 1, so
		// the first row gets index 1.
		for (var i = 2; i < lines.Length; ++i)
		{
			// Empty rows are skipped but still use up an index, so GUIDs follow the rows'
			// positions in the file.
			if (String.IsNullOrEmpty(lines[i]))
			{
				continue;
			}
			string[] array2 = FastCSVSplit(lines[i]);
			LevelBlock newBlock;
			int newStageNumber;
			int assetCount;
			Block block;
			// Field 7, passed through CorrectIncomingStageFromLevelFile, picks the prefab from the
			// global block list.
			block = globalBlockList.GetBlockByStageID(GeneralFunctions.CorrectIncomingStageFromLevelFile(float.Parse(array2[7])));
			GameObject blockObject;
			if (loadType == GameEditorSwitch.game)
			{
				// Play mode spawns the block under the master's level object and ends this row
				// with continue; editor rows fall through to the code after this branch.
				blockObject = UnityEngine.Object.Instantiate(block.gameObject, newGameMaster.levelScriptableObject.transform);
				newBlock = blockObject.GetComponent<LevelBlock>();
				// The block takes the place, UID, properties and keyed values (its connections) that the
				// editor wrote into its line, and its editors and connectors take them up.
				BlockPropertyJSON saved = LEV_SaveLoad.ReadLevelLine(lines[i]);
				BlockProperties blockProperties = blockObject.GetComponent<BlockProperties>();
				blockObject.transform.SetPositionAndRotation(saved.position, Quaternion.Euler(saved.eulerAngles));
				blockProperties.UID = saved.UID;
				// A line written without the block's values (an older race line) gives the block the values a
				// new block starts with, as the editor's spawn does.
				if (saved.properties.Count > 0)
				{
					blockProperties.properties = saved.properties;
				}
				else
				{
					blockProperties.CreateBlock();
				}
				blockProperties.modIOPropertyData = saved.modIOPropertyData ?? blockProperties.modIOPropertyData;
				blockProperties.LoadProperties();
				// The GUID comes from the level's UID and the row index; field 15 gives the
				// start-at object's row index, which is converted the same way.
				newBlock.GUID = GeneralFunctions.ConvertToGUID(newGameMaster.levelScriptableObject.UID, i - 1);
				newBlock.startAtObjectGuid = GeneralFunctions.ConvertToGUID(newGameMaster.levelScriptableObject.UID, int.Parse(array2[15]));
				// A conversion result of "d00000" means no start-at object: the GUID is cleared
				// and stage number 0 is used; otherwise field 16 gives that object's stage.
				if (newBlock.startAtObjectGuid == "d00000")
				{
					newBlock.startAtObjectGuid = "";
					newBlock.startAtObjectStageNumber = 0;
				}
				else
				{
					newBlock.startAtObjectStageNumber = GeneralFunctions.CorrectIncomingStageFromLevelFile(float.Parse(array2[16]));
				}
				// The same running instance count as in DoLoad_v15, kept here on the Block entry
				// itself.
				assetCount = 0;
				if (globalBlockList.blocks[block.sortOrder].name == block.name)
				{
					assetCount = globalBlockList.blocks[block.sortOrder].assetCount + 1;
				}
				globalBlockList.blocks[block.sortOrder].assetCount = assetCount;
				newBlock.originalGUID = newBlock.GUID;
				newBlock.originalAssetInstance = assetCount;
				// Fields 37 and 38 hold colour and pattern as enum numbers; a number outside the
				// enum and text that does not parse both leave an empty name.
				if (globalBlockList.blocks[block.sortOrder].type == Block.BlockType.Marble)
				{
					if (Int32.TryParse(array2[37], out int parseHolder))
					{
						newBlock.marbleColor = Enum.GetName(typeof(MaterialManager.MarbleColor), parseHolder) ?? "";
						Debugger.LevelEditorMarble("Loaded in a marble with color: " + newBlock.marbleColor);
					}
					else
					{
						Debugger.LevelEditorMarble("Tried loading in a marble without a valid color");
						newBlock.marbleColor = "";
					}
					if (Int32.TryParse(array2[38], out parseHolder))
					{
						newBlock.marblePattern = Enum.GetName(typeof(MaterialManager.MarblePattern), parseHolder) ?? "";
						Debugger.LevelEditorMarble("Loaded in a marble with pattern: " + newBlock.marblePattern);
					}
					else
					{
						Debugger.LevelEditorMarble("Tried loading in a marble without a valid pattern");
						newBlock.marblePattern = "";
					}
				}
				// In play mode the intro values start at field 39, one field earlier than in the
				// editor branch. Positions are stored in hundredths and rotations in thousandths,
				// and ReturnMin0 turns negative results into 0, e.g. -250 gives 0 and 250 gives
				// 2.5.
				newBlock.timeToIntro = ReturnMin0(float.Parse(array2[39]));
				newBlock.customIntroOutro = GeneralFunctions.ReturnStringWithQuotesFixed(array2[40]);
				newBlock.introType = (LevelBlock.IntroType)ReturnMin0(int.Parse(array2[41]));
				newBlock.introStart.transform.localPosition = new Vector3(ReturnMin0(float.Parse(array2[42]) / 100f), ReturnMin0(float.Parse(array2[43]) / 100f), ReturnMin0(float.Parse(array2[44]) / 100f));
				newBlock.introStart.transform.localRotation = Quaternion.Euler(new Vector3(ReturnMin0(float.Parse(array2[45]) / 1000f), ReturnMin0(float.Parse(array2[46]) / 1000f), ReturnMin0(float.Parse(array2[47]) / 1000f)));
				// The stage number that StageNumberFromName returns for the prefab name, times
				// 100, e.g. 12 gives 1200.
				newBlock.originalStageID = GeneralFunctions.StageNumberFromName(block.name) * 100;
				newBlock.replayid = globalBlockList.blocks[block.sortOrder].GetReplayID() + assetCount;
				newBlock.replayImpact = 0;
				transform.position = new Vector3(0, -200, 0);
				newBlock.indestructable = false;
				// Counter values follow field 47, one per slot, until either the prefab's amount
				// or the row runs out; slots that are not read stay 0. Other blocks read
				// difficulty and loop state from fields 47 and 48 instead.
				if (block.GetComponent<LevelBlockCounter>() != null)
				{
					newBlock.GetComponent<LevelBlockCounter>().ints = new int[block.GetComponent<LevelBlockCounter>().amount];
					for (int ii = 0; ii < block.GetComponent<LevelBlockCounter>().amount && 47 + ii + 1 < array2.Length; ii++)
					{
						newBlock.GetComponent<LevelBlockCounter>().ints[ii] = int.Parse(array2[47 + ii + 1]);
					}
					newBlock.GetComponent<LevelBlockCounter>().SetCounterValue();
				}
				else
				{
					newBlock.cubeHideOnDifficulty = (DifficultyLevel)ReturnMin0(int.Parse(array2[47]));
					newBlock.timedLoopState = (int)ReturnMin0(int.Parse(array2[48]));
				}
				if (newBlock.GetComponent<Keyframable>() != null)
				{
					var blockKeyframable = newBlock.GetComponent<Keyframable>();
					// Time scale is stored in tenths, so a field value of 15 gives 1.5.
					blockKeyframable.currentTimeScale = float.Parse(array2[17]) / 10f;
					int num2 = 48;
					SetKeyframableTime(blockKeyframable, block, array2, ref num2);
					KeyframableValues keyframableValues = new KeyframableValues();
					// Each keyframe takes eight fields: interpolation, time, position x y z in
					// hundredths and rotation x y z in thousandths. The loop runs while all eight
					// remain, e.g. with the start time at 49 and 58 fields, one keyframe is read
					// from fields 50 to 57 and the loop stops.
					while (num2 + 8 < array2.Length && array2.Length >= 10)
					{
						num2++;
						keyframableValues.interpolation = (KeyframableValues.Interpolate)ReturnMin0(int.Parse(array2[num2]));
						num2++;
						keyframableValues.time = float.Parse(array2[num2]);
						num2++;
						float x = ReturnMin0(float.Parse(array2[num2]) / 100f);
						num2++;
						float y = ReturnMin0(float.Parse(array2[num2]) / 100f);
						num2++;
						float z = ReturnMin0(float.Parse(array2[num2]) / 100f);
						// TransformPoint turns the level-local position into a world one, and the
						// rotation is prefixed by the level's rotation, so keyframes follow a
						// moved or turned level object.
						keyframableValues.pos = newGameMaster.levelScriptableObject.transform.TransformPoint(new Vector3(x, y, z));
						num2++;
						float x2 = ReturnMin0(float.Parse(array2[num2]) / 1000f);
						num2++;
						float y2 = ReturnMin0(float.Parse(array2[num2]) / 1000f);
						num2++;
						float z2 = ReturnMin0(float.Parse(array2[num2]) / 1000f);
						keyframableValues.rot = newGameMaster.levelScriptableObject.transform.rotation * Quaternion.Euler(new Vector3(x2, y2, z2));
						blockKeyframable.AddKeyframeValues(keyframableValues);
					}
				}
				// Blocks without a start-at object take the running root key; all others take the
				// level's current child count as their key.
				if (newBlock.startAtObjectGuid == "")
				{
					newBlock.sortOrderInParent = rootSortOrder;
					rootSortOrder += 0.001f;
				}
				else
				{
					newBlock.sortOrderInParent = newGameMaster.levelScriptableObject.GetChildCount();
				}
				continue;
			}
			// Editor rows continue here; from the intro values on, every field sits one place
			// later than in the play branch.
			blockObject = UnityEngine.Object.Instantiate(block.gameObject, newCentral.currentLevelScriptableObject.transform);
			newBlock = blockObject.GetComponent<LevelBlock>();
			newBlock.GUID = GeneralFunctions.ConvertToGUID(newCentral.currentLevelScriptableObject.UID, i - 1);
			newBlock.startAtObjectGuid = GeneralFunctions.ConvertToGUID(newCentral.currentLevelScriptableObject.UID, int.Parse(array2[15]));
			if (newBlock.startAtObjectGuid == "d00000")
			{
				newBlock.startAtObjectGuid = "";
				newBlock.startAtObjectStageNumber = 0;
			}
			else
			{
				newBlock.startAtObjectStageNumber = GeneralFunctions.CorrectIncomingStageFromLevelFile(float.Parse(array2[16]));
			}
			assetCount = 0;
			if (globalBlockList.blocks[block.sortOrder].name == block.name)
			{
				assetCount = globalBlockList.blocks[block.sortOrder].assetCount + 1;
			}
			globalBlockList.blocks[block.sortOrder].assetCount = assetCount;
			newBlock.originalGUID = newBlock.GUID;
			newBlock.originalAssetInstance = assetCount;
			if (globalBlockList.blocks[block.sortOrder].type == Block.BlockType.Marble)
			{
				if (Int32.TryParse(array2[37], out int parseHolder))
				{
					newBlock.marbleColor = Enum.GetName(typeof(MaterialManager.MarbleColor), parseHolder) ?? "";
					Debugger.LevelEditorMarble("Loaded in a marble with color: " + newBlock.marbleColor);
				}
				else
				{
					Debugger.LevelEditorMarble("Tried loading in a marble without a valid color");
					newBlock.marbleColor = "";
				}
				if (Int32.TryParse(array2[38], out parseHolder))
				{
					newBlock.marblePattern = Enum.GetName(typeof(MaterialManager.MarblePattern), parseHolder) ?? "";
					Debugger.LevelEditorMarble("Loaded in a marble with pattern: " + newBlock.marblePattern);
				}
				else
				{
					Debugger.LevelEditorMarble("Tried loading in a marble without a valid pattern");
					newBlock.marblePattern = "";
				}
			}
			newBlock.timeToIntro = ReturnMin0(float.Parse(array2[40]));
			newBlock.customIntroOutro = GeneralFunctions.ReturnStringWithQuotesFixed(array2[41]);
			newBlock.introType = (LevelBlock.IntroType)ReturnMin0(int.Parse(array2[42]));
			newBlock.introStart.transform.localPosition = new Vector3(ReturnMin0(float.Parse(array2[43]) / 100f), ReturnMin0(float.Parse(array2[44]) / 100f), ReturnMin0(float.Parse(array2[45]) / 100f));
			newBlock.introStart.transform.localRotation = Quaternion.Euler(new Vector3(ReturnMin0(float.Parse(array2[46]) / 1000f), ReturnMin0(float.Parse(array2[47]) / 1000f), ReturnMin0(float.Parse(array2[48]) / 1000f)));
			newStageNumber = GeneralFunctions.StageNumberFromName(block.name);
			if (loadType == GameEditorSwitch.game)
			{
				newBlock.numberHolder = newGameMaster.numberHolder;
			}
			else
			{
				newBlock.numberHolder = newCentral.numberHolder;
			}
			// The stage's number holder shows its count plus 1 and the block keeps the count as
			// its subNumber, e.g. a count of 2 shows 3 and stores 2; the count itself is not
			// raised here.
			newBlock.numberHolder.numberHolders[newStageNumber].text = (newBlock.numberHolder.numberHolders[newStageNumber].assetCount + 1).ToString();
			newBlock.subNumber = newBlock.numberHolder.numberHolders[newStageNumber].assetCount;
			newBlock.originalStageID = GeneralFunctions.StageNumberFromName(block.name) * 100;
			newBlock.replayid = globalBlockList.blocks[block.sortOrder].GetReplayID() + assetCount;
			newBlock.replayImpact = 0;
			transform.position = new Vector3(0, -200, 0);
			newBlock.indestructable = false;
			if (block.GetComponent<LevelBlockCounter>() != null)
			{
				newBlock.GetComponent<LevelBlockCounter>().ints = new int[block.GetComponent<LevelBlockCounter>().amount];
				// Counter values follow field 48 here; other blocks read difficulty and loop state
				// from fields 48 and 49.
				for (int ii = 0; ii < block.GetComponent<LevelBlockCounter>().amount && 48 + ii + 1 < array2.Length; ii++)
				{
					newBlock.GetComponent<LevelBlockCounter>().ints[ii] = int.Parse(array2[48 + ii + 1]);
				}
				newBlock.GetComponent<LevelBlockCounter>().SetCounterValue();
			}
			else
			{
				newBlock.cubeHideOnDifficulty = (DifficultyLevel)ReturnMin0(int.Parse(array2[48]));
				newBlock.timedLoopState = (int)ReturnMin0(int.Parse(array2[49]));
			}
			if (newBlock.GetComponent<Keyframable>() != null)
			{
				var blockKeyframable = newBlock.GetComponent<Keyframable>();
				blockKeyframable.currentTimeScale = float.Parse(array2[17]) / 10f;
				// The start time is read from field 50, and keyframes follow it in the same
				// eight-field groups as in the play branch.
				int num3 = 49;
				SetKeyframableTime(blockKeyframable, block, array2, ref num3);
				KeyframableValues keyframableValues2 = new KeyframableValues();
				while (num3 + 8 < array2.Length && array2.Length >= 10)
				{
					num3++;
					keyframableValues2.interpolation = (KeyframableValues.Interpolate)ReturnMin0(int.Parse(array2[num3]));
					num3++;
					keyframableValues2.time = float.Parse(array2[num3]);
					num3++;
					float x3 = ReturnMin0(float.Parse(array2[num3]) / 100f);
					num3++;
					float y3 = ReturnMin0(float.Parse(array2[num3]) / 100f);
					num3++;
					float z3 = ReturnMin0(float.Parse(array2[num3]) / 100f);
					keyframableValues2.pos = newCentral.currentLevelScriptableObject.transform.TransformPoint(new Vector3(x3, y3, z3));
					num3++;
					float x4 = ReturnMin0(float.Parse(array2[num3]) / 1000f);
					num3++;
					float y4 = ReturnMin0(float.Parse(array2[num3]) / 1000f);
					num3++;
					float z4 = ReturnMin0(float.Parse(array2[num3]) / 1000f);
					keyframableValues2.rot = newCentral.currentLevelScriptableObject.transform.rotation * Quaternion.Euler(new Vector3(x4, y4, z4));
					blockKeyframable.AddKeyframeValues(keyframableValues2);
				}
			}
			if (newBlock.startAtObjectGuid == "")
			{
				newBlock.sortOrderInParent = rootSortOrder;
				rootSortOrder += 0.001f;
			}
			else
			{
				newBlock.sortOrderInParent = newCentral.GetCurrentChildCount();
			}
		}
		LOD.dynamicallyAdjustLOD = true;
		LevelEditorMasterScriptReflection component3;
		if (loadType == GameEditorSwitch.game)
		{
			// Moving each child to the last sibling in ascending key order leaves the hierarchy
			// sorted by sortOrderInParent; OrderBy keeps the file order for equal keys. Play mode
			// sorts Replayable components, the editor sorts LevelBlocks.
			IOrderedEnumerable<Replayable> orderedEnumerable = from child in newGameMaster.levelScriptableObject.GetComponentsInChildren<Replayable>()
			orderby child.sortOrderInParent
			select child;
			foreach (Replayable replayable in orderedEnumerable)
			{
				replayable.transform.SetAsLastSibling();
			}
			newGameMaster.ToggleFadeOut(false);
			Debug.LogError("=========== Level Loaded Okay ===========");
		}
		else
		{
			IOrderedEnumerable<LevelBlock> orderedEnumerable2 = from child in newCentral.currentLevelScriptableObject.GetComponentsInChildren<LevelBlock>()
			orderby child.sortOrderInParent
			select child;
			foreach (LevelBlock levelBlock in orderedEnumerable2)
			{
				levelBlock.transform.SetAsLastSibling();
			}
			// The editor saves local settings when the central has them, then ends the fade and
			// refreshes the start gate, the drag-drop surfaces and the sort order lock.
			component3 = newCentral.GetComponent<LevelEditorMasterScriptReflection>();
			if (component3.localSettings != null)
			{
				component3.localSettings.Save();
			}
			newCentral.ToggleFadeOut(false);
			newCentral.startGate.RecheckStartGate();
			newCentral.dragDropper.UpdatePossibleDragDropSurfaces();
			newCentral.startGate.isSortOrderLocked = false;
			newCentral.startGate.CheckSortOrderLock();
			Debug.LogError("=========== Level Loaded Okay ===========");
		}
		return true;
	}

	/// <summary>
	/// Reads the keyframable's start time, in tenths of a second, from the field after index and
	/// moves index onto it.
	/// </summary>
	public void SetKeyframableTime(Keyframable keyframable, Block block, string[] fields, ref int index)
	{
		index++;
		keyframable.startTime = ReturnMin0(float.Parse(fields[index]) / 10f);
	}

	/// <summary>
	/// Clamps negatives to 0, e.g. -0.5 gives 0 and 3 gives 3; NaN also fails the test and gives 0.
	/// </summary>
	public float ReturnMin0(float what)
	{
		if (what >= 0)
		{
			return what;
		}
		return 0;
	}
}
