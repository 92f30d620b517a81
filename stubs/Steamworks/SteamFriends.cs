// Stand-in for Facepunch.Steamworks' SteamFriends and Friend: no friends, rich presence kept in memory; the overlay
// shows nothing: what it is asked to open is written to the console.
using System;
using System.Collections.Generic;

namespace Steamworks
{
	public static class SteamFriends
	{
		internal static readonly Dictionary<string, string> richPresence = new Dictionary<string, string>();

		public static event Action<Friend> OnPersonaStateChange;

		public static void SetPlayedWith(SteamId steamid)
		{
		}

		public static bool RequestUserInformation(SteamId steamid, bool nameonly = true) => false;

		public static void OpenUserOverlay(SteamId id, string type)
		{
			Console.Out.WriteLine("Steam overlay: " + type + " " + id);
		}

		public static bool SetRichPresence(string key, string value)
		{
			if (string.IsNullOrEmpty(value))
				richPresence.Remove(key);
			else
				richPresence[key] = value;
			return true;
		}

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
	}
}
