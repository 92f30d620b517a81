using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Steamworks;
using Steamworks.Ugc;
using UnityEngine;
using ZeepkistClient;

/// <summary>
/// Unity refuses a second SteamManager on the same GameObject because of this attribute.
/// </summary>
[DisallowMultipleComponent]
public class SteamManager : MonoBehaviour
{
	/// <summary>
	/// A subscribed workshop item; Folder is its folder name in the workshop folder.
	/// </summary>
	public class PublishedItem
	{
		public ulong Id;
		public string Folder;
	}

	/// <summary>
	/// The workshop level being loaded: its file and the item's key values.
	/// </summary>
	public class LevelUGC
	{
		public string FileName;
		public Dictionary<string, string> KeyValues = new Dictionary<string, string>();

		public Dictionary<string, string> GetKeyValues()
		{
			return KeyValues;
		}
	}

	/// <summary>
	/// Static, so it outlives any single SteamManager instance and is shared by all of them.
	/// </summary>
	public static bool s_EverInitialized;

	public static SteamManager s_instance;

	public bool bInitialized;

	/// <summary>
	/// The app id Steam is started with.
	/// </summary>
	public uint appId;

	public LevelUGC currentLevelUGC;

	public static SteamManager Instance => s_instance;

	public bool ready => bInitialized;

	/// <summary>
	/// Keeps the first manager, starts Steam for it and keeps it across scenes.
	/// </summary>
	private void Awake()
	{
		if (s_instance != null)
		{
			Destroy(gameObject);
			return;
		}
		s_instance = this;
		DontDestroyOnLoad(gameObject);
		try
		{
			SteamClient.Init(appId);
			bInitialized = true;
			s_EverInitialized = true;
		}
		catch (Exception e)
		{
			Debug.LogWarning("Steam could not start: " + e.Message);
		}
	}

	private void Update()
	{
		if (bInitialized)
			SteamClient.RunCallbacks();
	}

	private void OnDestroy()
	{
		if (s_instance != this)
			return;
		s_instance = null;
		if (bInitialized)
			SteamClient.Shutdown();
		bInitialized = false;
	}

	public async Task<PublishedItem[]> GetSubscribedPublishedItems()
	{
		List<PublishedItem> items = new List<PublishedItem>();
		for (int page = 1; ; page++)
		{
			ResultPage? result = await Query.Items.WhereUserSubscribed().GetPageAsync(page);
			if (result == null || result.Value.ResultCount == 0)
				break;
			items.AddRange(result.Value.Entries.Select(item => new PublishedItem { Id = item.Id, Folder = item.Id.ToString() }));
		}
		return items.ToArray();
	}

	/// <summary>
	/// The player's name now if Steam knows it, else when Steam reports it.
	/// </summary>
	public static void RequestPlayerUsername(ZeepkistNetworkPlayer player)
	{
		SteamFriends.OnPersonaStateChange += player.OnFriendPersonaStateChange;
		if (!SteamFriends.RequestUserInformation(player.Steamid))
			player.Username = new Friend(player.Steamid).Name;
	}
}
