// Stand-in for Facepunch.Steamworks' SteamClient and SteamId: a local user whose id and name come from settings.
using System;

namespace Steamworks
{
	public static class SteamClient
	{
		public static bool IsValid { get; private set; }

		public static SteamId SteamId => ulong.TryParse(Environment.GetEnvironmentVariable("STEAM_USER_ID"), out ulong id) ? id : 76561190000000001UL;

		public static string Name
		{
			get
			{
				string name = Environment.GetEnvironmentVariable("STEAM_USER_NAME");
				return string.IsNullOrEmpty(name) ? "Player" : name;
			}
		}

		/// <summary>
		/// The app id is ignored and this fails only when STEAM_OFFLINE is 1, whereas
		/// Facepunch.Steamworks throws whenever the Steam API fails to start.
		/// </summary>
		public static void Init(uint appid, bool asyncCallbacks = true)
		{
			if (Environment.GetEnvironmentVariable("STEAM_OFFLINE") == "1")
				throw new Exception("SteamApi_Init returned false. Steam isn't running (STEAM_OFFLINE=1).");
			IsValid = true;
		}

		public static void RunCallbacks()
		{
		}

		public static void Shutdown()
		{
			IsValid = false;
			SteamFriends.richPresence.Clear();
			StandInStore.Forget();
		}
	}

	public struct SteamId
	{
		public ulong Value;

		public static implicit operator SteamId(ulong value) => new SteamId { Value = value };

		public static implicit operator ulong(SteamId value) => value.Value;

		public override string ToString() => Value.ToString();
	}
}
