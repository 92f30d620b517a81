/*
 * Loads the level for a race when this component is enabled, then starts play. OnEnable opens the
 * loading screen and picks a path from GlobalLevel.connected. Offline, a coroutine reads the lines
 * from GlobalLevel. Online, a download and install are started, and the lines arrive through
 * OnlineMaster's onLevelDataReceived event; Awake subscribes to that event and OnDestroy
 * unsubscribes. Both paths end in FinishLoading, which builds the level, dresses the player's
 * soapbox, closes the loading screen and runs DoStartCoroutine, while a failure event returns to
 * the main menu.
 */
using Steamworks;
using System.Collections;
using UnityEngine;
using FMODUnity;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using TMPro;

public class SetupGame : MonoBehaviour
{
	public SkyboxManager skybox;

	public LevelScriptableObject GlobalLevel;
	public LevelLoadingUI LevelLoadingUI;
	public PlayerScreensUI PlayerScreensUI;
	public OnlineGameplayUI OnlineGameplayUI;

	public InputPlayerScriptableObject[] PlayerInputs;

	public PlayerManager manager;
	public GameMaster gameMaster;

	public bool everythingLoaded;

	/// <summary>
	/// The level's text lines, taken from GlobalLevel offline or from the received event online,
	/// and handed to the loader in FinishLoading.
	/// </summary>
	public string[] lines;

	/// <summary>
	/// Set by DoStartCoroutine for a lone offline racer; from then on OnEnable and OnDisable return
	/// at once, so a re-enable does not load again.
	/// </summary>
	public bool isDisabled;

	public void Awake()
    {
		// Subscribing in Awake keeps the handlers attached while the component is disabled; the
		// matching removal in OnDestroy stops the static events from calling a destroyed object.
		OnlineMaster.onLevelDataFail += this.OnLevelDataFailed;
		OnlineMaster.onLevelDataReceived += this.OnLevelDataReceived;

    }

	public void OnDestroy()
	{
		OnlineMaster.onLevelDataFail -= this.OnLevelDataFailed;
		OnlineMaster.onLevelDataReceived -= this.OnLevelDataReceived;
	}

	public void OnEnable()
	{
		if (this.isDisabled)
		{
			return;
		}
		// During replay playback no level is loaded here.
		if (ReplayManager.IsPlaying())
		{
			return;
		}
		// The level loading screen shows while the level loads.
		this.LevelLoadingUI.Open();
		if (this.GlobalLevel.connected.Value)
		{
			this.LoadOnlineLevel();
			return;
		}
		this.LoadOfflineLevel();
	}

	public void OnDisable()
	{
		if (this.isDisabled)
		{
			return;
		}
		// Stops any load or start coroutine still running, so a disable mid-load does not finish
		// the load later.
		base.StopAllCoroutines();
		GameMaster.dead = false;
	}

	public void OnLevelDataFailed()
	{
		this.OnLoadException(false);
	}

	public void OnLevelDataReceived(string levelname, string[] levellines, string adventureUID)
	{
		// When the online UI's back flag is set, the received data is dropped and nothing loads.
		if (this.TryToPrimeOnlineLevel())
		{
			GameMaster.LogDebugSetup("LEVEL DATA RECEIVED!");
			this.GlobalLevel.levelName = levelname;
			this.GlobalLevel.adventureUID = adventureUID;
			this.lines = levellines;
			string source = "OnLevelDataReceived";
			// Unscaled time, so a paused or slowed timescale does not shift the recorded setup
			// moment.
			EndTimer.LevelSetupTime = Time.unscaledTimeAsDouble;
			this.FinishLoading(source);
		}
	}

	[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public void LoadOfflineLevel()
	{
		Debug.Log("GOING OFFLINE");
		this.OnlineGameplayUI.callback();
		// Offline play leaves AreWeReady false, while TryToPrimeOnlineLevel sets it true;
		// AreWeLoading needs it true.
		this.OnlineGameplayUI.AreWeReady = false;
		base.StartCoroutine(this.LoadLevelData());
	}

	[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public async void LoadOnlineLevel()
    {
		// A false download result throws instead of going on to subscribe or install.
		if (!await DownloadPublishedFile.DownloadLevel(LevelLoader.idToDownload, OnlinePage.passList, true))
		{
			throw new Exception();
		}
		// An item not yet installed is subscribed to, and that is awaited before the install call.
		if (!this.GlobalLevel.CurrentLevelItem.Value.Value.IsInstalled)
		{
			await this.GlobalLevel.CurrentLevelItem.Value.Value.Subscribe();
		}
		DownloadPublishedFile.InstallLevel(this.GlobalLevel.CurrentLevelItem.Value.GetValueOrDefault(), "");
	}

	public bool TryToPrimeOnlineLevel()
	{
		if (this.OnlineGameplayUI.back)
		{
			return false;
		}
		Debug.Log("GOING ONLINE");
		this.OnlineGameplayUI.AreWeReady = true;
		MainMenu.isMainMenu = false;
		return true;
	}

	public void FinishLoading(string source)
	{
		GameMaster.LogDebugSetup("FINISH LOADING: " + source);
		this.OnlineGameplayUI.callback();
		// Tells the network that this player has loaded, along with the game version.
		InstanceFinder.ClientManager.Broadcast<NetworkingPlayerLevelLoad>(new NetworkingPlayerLevelLoad
		{
			version = Statics.VERSION,
			everythingLoaded = 1
		});
		// The level's lines become its blocks under the race's level root, and the player starts.
		this.manager.currentMaster = this.gameMaster;
		// The player races under the signed-in user's name, as online.
		this.manager.username = this.manager.controlCar.netName = PlatformManager.MainPlatform.Username;
		// The header names the raced level: before the race and above its results.
		LevelScriptableObject raced = PlayerManager.Instance.GetRacedLevel(this.GlobalLevel);
		GLOBAL.instance.theLevelNameText.text = raced.levelName;
		GLOBAL.instance.theAuthorNameText.text = raced.GetLevelByAuthorString();
		// The loader is primed with the master, lines and skybox before DoLoad builds the level,
		// and ResetAll runs only after that build.
		this.manager.loader.PrimeForGameplay(this.gameMaster, this.lines, this.skybox);
		this.manager.loader.DoLoad();
		this.manager.ResetAll();
		// The player's soapbox wears the player's cosmetics and horn.
		CosmeticsV16 cosmetics = this.manager.CreateCosmeticsFromSplitscreenPlayers(this.manager.PlayerIndex);
		this.manager.ownPlayableCar.GetComponentInChildren<SetupModelCar>().DoCarSetup(cosmetics, true, false, false);
		// The horn comes from the non-error set, so an error cosmetic never supplies it.
		this.manager.controlCar.SetupHorn(cosmetics.GetNonErrorObjectCosmetics().horn);
		this.LevelLoadingUI.Close();
		base.StartCoroutine(this.DoStartCoroutine());
	}

	[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public global::System.Collections.IEnumerator LoadLevelData()
	{
		Debug.Log("START LOADING LEVELLINES");
		// A level chosen in the level select is raced: its lines go into the race's level, as the
		// adventure's do.
		LevelScriptableObject selected = PlayerManager.Instance.currentlySelectedMap;
		// The copy happens only when another level is selected outside an adventure; otherwise
		// GlobalLevel's own data is loaded.
		if (selected != this.GlobalLevel && !PlayerManager.Instance.isAdventure)
		{
			this.GlobalLevel.Copy(selected);
			this.GlobalLevel.UseAvonturenLevel = true;
		}
		this.GlobalLevel.LoadLevelData();
		this.lines = this.GlobalLevel.LevelData;
		Debug.Log("FINISH LOADING LEVELLINES");
		Debug.Log(this.lines.Length + " lines");
		Debug.Log("START FINISHLOADING");
		// One frame passes between reading the lines and building the level.
		yield return null;
		this.FinishLoading("LoadLevelData");
		Debug.Log("FINISH FINISHLOADING");
	}

	[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public bool AreWeLoading()
	{
		// True only when both hold: the cached loaded flag, set in DoStartCoroutine, and
		// AreWeReady, set on the online path.
		return this.GlobalLevel.everythingLoaded.CachedValue && this.OnlineGameplayUI.AreWeReady;
	}

	[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public void DoStart()
	{
		base.StartCoroutine(this.DoStartCoroutine());
	}

	[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public global::System.Collections.IEnumerator DoStartCoroutine()
    {
		SkyboxManager.of.InstantHandleSettingRecieved(0);
		HXVolumetricLighting.globalProfile = this.GlobalLevel.volumetricProfile;
		// Marks the level as loaded for AreWeLoading.
		this.GlobalLevel.everythingLoaded.cachedValue = true;
		LoadingScreenPanel.of.DoubleCheckWhereWeAre();
		// Only a single-player, non-adventure race branches. Offline, it waits a frame, shares the
		// difficulty when joining from viewing, disables this component, destroys the level's
		// executors and stops. Online, a host broadcasts from the server and stops, while a client
		// sends the difficulty with doCheck set. Other races and online clients reach the final
		// frame wait.
		if (!GameModeManager.IsAdventure() && this.GlobalLevel.playerCount.Value == 1)
		{
			if (!this.GlobalLevel.connected.Value)
			{
				yield return null;
				if (LinkPartyMaster.IsJoiningFromViewing)
				{
					if (NetworkMaster.amHosting)
					{
						InstanceFinder.ServerManager.Broadcast<Message_d_OnlinePlayerSetDifficulty>(new Message_d_OnlinePlayerSetDifficulty(NetworkMaster.currentGameDifficulty));
					}
					else
					{
						Message_d_OnlinePlayerSetDifficulty message_d_OnlinePlayerSetDifficulty = new Message_d_OnlinePlayerSetDifficulty(NetworkMaster.currentGameDifficulty);
						message_d_OnlinePlayerSetDifficulty.doCheck = true;
						InstanceFinder.ClientManager.Broadcast<Message_d_OnlinePlayerSetDifficulty>(message_d_OnlinePlayerSetDifficulty);
					}
				}
				// Set before the executors are destroyed, so any later OnEnable or OnDisable
				// returns at once.
				this.isDisabled = true;
				UnityEngine.Object.Destroy(this.GlobalLevel.executorBase);
				UnityEngine.Object.Destroy(this.GlobalLevel.executorSetup);
				yield break;
			}
			if (NetworkMaster.amHosting)
			{
				InstanceFinder.ServerManager.Broadcast<Message_d_OnlinePlayerSetDifficulty>(new Message_d_OnlinePlayerSetDifficulty(NetworkMaster.currentGameDifficulty));
				yield break;
			}
			Message_d_OnlinePlayerSetDifficulty message_d_OnlinePlayerSetDifficulty2 = new Message_d_OnlinePlayerSetDifficulty(NetworkMaster.currentGameDifficulty);
			message_d_OnlinePlayerSetDifficulty2.doCheck = true;
			InstanceFinder.ClientManager.Broadcast<Message_d_OnlinePlayerSetDifficulty>(message_d_OnlinePlayerSetDifficulty2);
		}
		yield return null;
		MainMenu.isMainMenu = false;
	}

	[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public void OnLoadException(bool forceMainMenu)
	{
		// Each failure clears replaySelected and moves to the main menu.
		Debug.LogWarning("exception");
		MainMenu.replaySelected = false;
		MainMenu.MoveToMainMenu();
	}
}
