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

		public string getRestartString;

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

	[Header("Cosmetics")]
	public bool runCosmetics;

	public bool isCosmeticsConfigured;

	public int cosmeticObjectsToSpawn;

	public List<GameObject> objectsToCreate = new List<GameObject>();

	public List<GameObject> objectsToCreateOverride;

	public List<GameObject> cosmeticsToSpawnFrom = new List<GameObject>();

	public void Awake()
	{
		instance = this;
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
		onRestart.Invoke();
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
	/// The host's handling of a trigger a player passed: a finish keeps the player's first finish
	/// time and ends the race when it is the local player's.
	/// </summary>
	public void StartProcessingTrigger(string netName, GameObject trigger, float time, bool isFinish, Vector3 planePosition, Vector3 planeOrientation, Vector3 zeepkistPosition, Vector3 zeepkistOrientation, Vector3 pointOnPlane, float velocityKMH)
	{
		if (!isFinish || finishTimes.ContainsKey(netName))
		{
			return;
		}
		finishTimes[netName] = time;
		gameState = GameState.Finished;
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
