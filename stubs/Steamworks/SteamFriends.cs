// Stand-in for Facepunch.Steamworks' SteamFriends and Friend: no friends, rich presence kept in memory, overlays do nothing.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Steamworks.Data;

namespace Steamworks
{
	public static class SteamFriends
	{
		internal static readonly Dictionary<string, string> richPresence = new Dictionary<string, string>();

		public static event Action<Friend> OnPersonaStateChange;

		public static IEnumerable<Friend> GetFriends() => Array.Empty<Friend>();

		public static void SetPlayedWith(SteamId steamid)
		{
		}

		public static bool RequestUserInformation(SteamId steamid, bool nameonly = true) => false;

		public static bool SetRichPresence(string key, string value)
		{
			if (string.IsNullOrEmpty(value))
				richPresence.Remove(key);
			else
				richPresence[key] = value;
			return true;
		}

		public static void ClearRichPresence() => richPresence.Clear();

		public static void OpenWebOverlay(string url, bool modal = false)
		{
		}

		public static void OpenUserOverlay(SteamId id, string type)
		{
		}

		public static Task<Image?> GetLargeAvatarAsync(SteamId steamid) => Task.FromResult<Image?>(null);
	}

	public struct Friend
	{
		public SteamId Id;

		public Friend(SteamId steamid)
		{
			Id = steamid;
		}

		public bool IsMe => Id.Value == SteamClient.SteamId.Value;

		public string Name => IsMe ? SteamClient.Name : "[unknown]";

		public string GetRichPresence(string key) => IsMe && SteamFriends.richPresence.TryGetValue(key, out string value) ? value : null;
	}
}
