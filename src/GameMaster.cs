using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

/// <summary>
/// Runs a race in the game scene: holds the level root, the race state and timer, the fade to black,
/// the props and cosmetics of the level, and tells the blocks when the level restarts.
/// </summary>
public class GameMaster : MonoBehaviour
{
	public enum State
	{
		Stop,
		Go
	}

	/// <summary>
	/// Whether the race is stopped (waiting to start or reset) or going.
	/// </summary>
	[Serializable]
	public class StatesScript
	{
		public State state;
	}

	/// <summary>
	/// The keys of the race actions and the texts that name them.
	/// </summary>
	[Serializable]
	public class Keybinder
	{
		public KeyCode getKilled;

		public KeyCode getReadyToReset;

		/// <summary>
		/// The reset action: the restart text names its bound key.
		/// </summary>
		public InputActionScriptableObject resetAction;

		public string getRestartString => "Hold " + resetAction.RegularKey;

		public string getInvertSteering;

		public string getInvertArmsUp;

		public string getPhotoMode;
	}

	/// <summary>
	/// The version of the level loader the loaded level was made with.
	/// </summary>
	[Serializable]
	public class GameBalance
	{
		public int levelLoaderMod;

		public string levelLoaderVersion;

		public bool useLegacyTimer;
	}

	/// <summary>
	/// The level being raced: its theme, and the moment the race began (null or 0 before it began).
	/// </summary>
	[Serializable]
	public class RaceLevel
	{
		public SkyboxManager theme;

		public long? levelBegun;
	}

	/// <summary>
	/// The race's input for the cameras: the photo mode focus action, the mouse buttons and whether
	/// the online chat holds text.
	/// </summary>
	[Serializable]
	public class RaceInput
	{
		public class Chat
		{
			public bool IsEmpty()
			{
				return string.IsNullOrEmpty(OnlineChatUI.currentMessage);
			}
		}

		public InputActionScriptableObject FocusCurrentAction;

		public Chat OnlineChat = new Chat();

		public bool CameraMouseClickAction(int button)
		{
			return UnityEngine.Input.GetMouseButtonDown(button);
		}
	}

	public static GameMaster instance;

	public static GameMaster Instance
	{
		get { return instance; }
	}

	public static GameMaster self
	{
		get { return instance; }
	}

	public static bool dead;

	public static bool isReplay;

	[Header("References")]
	public LEV_LevelRoot levelScriptableObject;

	public LODManager lodManager;

	public LevelBlock.NumberHolder numberHolder = new LevelBlock.NumberHolder();

	public GameObject fadeOut;

	public Transform spawnPosition;

	public Renderer ground;

	public Material[] groundMaterials;

	public RaceInput Input = new RaceInput();

	public LEV_ScreenshotMaker TwitterBird;

	public NetworkedGhostSpawner onlineManager;

	public List<NetworkedZeepkistGhost> Ghosts = new List<NetworkedZeepkistGhost>();

	[Header("Race")]
	public StatesScript statesScript = new StatesScript();

	public Keybinder keybinder = new Keybinder();

	public GameBalance gameBalance = new GameBalance();

	public RaceLevel currentLevel = new RaceLevel();

	public GameState gameState;

	public GameMode currentMode;

	public float TotalTime;

	public bool doingBopp;

	public bool hasGivenText;

	public bool invertArmsUp;

	public bool invertTying;

	public bool isPatchedLevel;

	public string currentMap;

	public UnityEvent onRestart = new UnityEvent();

	public List<string> raceCheckpointHolder = new List<string>();

	/// <summary>
	/// The finish time of each player, by network name, as the host processed it.
	/// </summary>
	public Dictionary<string, float> finishTimes = new Dictionary<string, float>();

	public List<PlaceDynamicObject> allProps = new List<PlaceDynamicObject>();

	/// <summary>
	/// The checkpoints each player passed and their split times, by network name; the results of
	/// the players who finished.
	/// </summary>
	public Dictionary<string, List<GameObject>> passedCheckpoints = new Dictionary<string, List<GameObject>>();

	public Dictionary<string, List<WinCompare.SplitTime>> splitTimes = new Dictionary<string, List<WinCompare.SplitTime>>();

	public List<WinCompare.Result> results = new List<WinCompare.Result>();

	[Header("Results")]
	public RaceResultsUI resultsUI;

	[Header("Cosmetics")]
	public bool runCosmetics;

	public bool isCosmeticsConfigured;

	public int cosmeticObjectsToSpawn;

	public List<GameObject> objectsToCreate = new List<GameObject>();

	public List<GameObject> objectsToCreateOverride;

	public List<GameObject> cosmeticsToSpawnFrom = new List<GameObject>();

	[Header("Game Modes")]
	public GameModeBase raceMode;

	public GameModeBase testMode;

	public GameModeBase adventureMode;

	/// <summary>
	/// A level tested from the editor is raced in the test mode, a level of the adventure in the
	/// adventure mode, any other in the race mode.
	/// </summary>
	public void Awake()
	{
		instance = this;
		GameModeManager.current = PlayerManager.testMode ? testMode : PlayerManager.Instance != null && PlayerManager.Instance.isAdventure ? adventureMode : raceMode;
	}

	public void Update()
	{
		if (statesScript.state == State.Go)
		{
			TotalTime += Time.deltaTime;
		}
	}

	public static void LogDebugSetup(string message)
	{
		Debug.Log("[Setup] " + message);
	}

	/// <summary>
	/// Puts the level back to its start: the race stops, the timer and the reports are cleared and
	/// every listener of onRestart resets itself.
	/// </summary>
	public void Restart()
	{
		statesScript.state = State.Stop;
		gameState = GameState.Playing;
		TotalTime = 0f;
		hasGivenText = false;
		currentLevel.levelBegun = null;
		raceCheckpointHolder.Clear();
		finishTimes.Clear();
		passedCheckpoints.Clear();
		splitTimes.Clear();
		results.Clear();
		if (AnimatedCountdown.instance)
		{
			AnimatedCountdown.instance.inputIsActive = false;
		}
		if (levelScriptableObject)
		{
			foreach (BlockTriggerFinishOrCheckpoint trigger in levelScriptableObject.GetComponentsInChildren<BlockTriggerFinishOrCheckpoint>())
			{
				trigger.peopleWhoTriggeredThis.Clear();
			}
		}
		onRestart.Invoke();
	}

	/// <summary>
	/// The start countdown is done: the race goes, the players may drive and their clocks start.
	/// </summary>
	public void Go()
	{
		statesScript.state = State.Go;
		currentLevel.levelBegun = DateTime.UtcNow.Ticks;
		if (AnimatedCountdown.instance)
		{
			AnimatedCountdown.instance.inputIsActive = true;
		}
		foreach (ReadyToReset player in FindObjectsOfType<ReadyToReset>())
		{
			player.manager.DoStart();
		}
	}

	public int GetCheckpointCount()
	{
		int count = 0;
		foreach (BlockTriggerFinishOrCheckpoint trigger in levelScriptableObject.GetComponentsInChildren<BlockTriggerFinishOrCheckpoint>())
		{
			if (!trigger.isFinish)
			{
				count++;
			}
		}
		return count;
	}

	public void ToggleFadeOut(bool on)
	{
		if (fadeOut)
		{
			fadeOut.SetActive(on);
		}
	}

	public bool IsSpectating()
	{
		return PlayerManager.Instance != null && PlayerManager.Instance.CurrentGameState == PlayerManager.GameState.SPECTATING;
	}

	/// <summary>
	/// With manual control the LOD manager stops adjusting the level of detail by itself.
	/// </summary>
	public void ControlLODManually(bool manual)
	{
		if (lodManager)
		{
			lodManager.dynamicallyAdjustLOD = !manual;
		}
	}

	public void SetGroundMaterial(int groundMaterial)
	{
		if (ground && groundMaterial >= 0 && groundMaterial < groundMaterials.Length)
		{
			ground.sharedMaterial = groundMaterials[groundMaterial];
		}
	}

	/// <summary>
	/// The first header field of the level file is empty for a level that was never patched.
	/// </summary>
	public void SetIsPatchedLevel(string patch)
	{
		isPatchedLevel = !string.IsNullOrEmpty(patch.Trim('"'));
	}

	public void SwitchMapToIParticipate(string mapName)
	{
		currentMap = mapName;
		Restart();
	}

	public List<PlaceDynamicObject> GetAllProps()
	{
		return allProps;
	}

	public void DebugAddStringToRaceCheckpointHolder(string line)
	{
		raceCheckpointHolder.Add(line);
	}

	/// <summary>
	/// Logs what happened to the race, e.g. ("killed", the cause).
	/// </summary>
	public void ProcessLogger(string what, string detail)
	{
		raceCheckpointHolder.Add(what + ": " + detail);
		Debug.Log("[Race] " + what + ": " + detail);
	}

	/// <summary>
	/// The host's handling of a trigger a player passed: each checkpoint counts once with its split
	/// time; the finish counts only after every checkpoint, keeps the player's first finish time and
	/// ends the player's run.
	/// </summary>
	public void StartProcessingTrigger(string netName, GameObject trigger, float time, bool isFinish, Vector3 planePosition, Vector3 planeOrientation, Vector3 zeepkistPosition, Vector3 zeepkistOrientation, Vector3 pointOnPlane, float velocityKMH)
	{
		if (finishTimes.ContainsKey(netName))
		{
			return;
		}
		if (!passedCheckpoints.TryGetValue(netName, out List<GameObject> passed))
		{
			passedCheckpoints[netName] = passed = new List<GameObject>();
			splitTimes[netName] = new List<WinCompare.SplitTime>();
		}
		if (!isFinish)
		{
			if (!passed.Contains(trigger))
			{
				passed.Add(trigger);
				splitTimes[netName].Add(new WinCompare.SplitTime { time = time, velocity = velocityKMH });
				ProcessLogger("checkpoint", netName + " " + passed.Count + "/" + GetCheckpointCount());
			}
			return;
		}
		if (passed.Count < GetCheckpointCount())
		{
			ProcessLogger("finish skipped", netName + " passed " + passed.Count + "/" + GetCheckpointCount() + " checkpoints");
			return;
		}
		finishTimes[netName] = time;
		gameState = GameState.Finished;
		foreach (ReadyToReset player in FindObjectsOfType<ReadyToReset>())
		{
			if (player.cc.netName == netName)
			{
				FinishRun(player, time, splitTimes[netName]);
			}
		}
	}

	/// <summary>
	/// The player's clock stops on the finish time, the result is kept (a better time becomes the
	/// level's best) and the results screen opens over the paused race.
	/// </summary>
	public void FinishRun(ReadyToReset player, float time, List<WinCompare.SplitTime> splits)
	{
		player.ticker.what_tick = false;
		player.SetLocalResults(time);
		player.finished = true;
		WinCompare.Result result = new WinCompare.Result
		{
			playerName = player.manager.username,
			playerNumber = player.manager.playerNumber,
			finished = true,
			split_times = new List<WinCompare.SplitTime>(splits)
		};
		result.SetTime(time);
		results.Add(result);
		GameModeBase mode = GameModeManager.GetGameMode();
		if (mode != null && mode.NewHighScore(result))
		{
			WinCompare.instance.soloTimeTrialHighScore = time;
		}
		if (GameModeManager.IsAdventure())
		{
			PlayerManager.Instance.FinishAdventureLevel(time, new List<WinCompare.SplitTime>(splits));
		}
		ProcessLogger("finished", player.manager.username + " " + Appeaser.ConvertToRaceTime(time));
		if (resultsUI)
		{
			PauseHandler.Get().Pause();
			resultsUI.Open();
		}
	}

	/// <summary>
	/// Chooses the objects to spawn once: the override list when one is set, else the default ones.
	/// </summary>
	public void ConfigureCosmetics()
	{
		if (isCosmeticsConfigured)
		{
			return;
		}
		cosmeticsToSpawnFrom = objectsToCreateOverride != null && objectsToCreateOverride.Count > 0 ? objectsToCreateOverride : objectsToCreate;
		isCosmeticsConfigured = true;
	}

	public void StartSpawning()
	{
		if (cosmeticsToSpawnFrom.Count == 0)
		{
			return;
		}
		for (int i = 0; i < cosmeticObjectsToSpawn; i++)
		{
			GameObject prefab = cosmeticsToSpawnFrom[UnityEngine.Random.Range(0, cosmeticsToSpawnFrom.Count)];
			UnityEngine.Object.Instantiate(prefab, spawnPosition ? spawnPosition.position : transform.position, Quaternion.identity, levelScriptableObject ? levelScriptableObject.transform : transform);
		}
	}
}
