// Stand-in for Facepunch.Steamworks' SteamApps and AppId: no DLC or other app is owned or installed.
using System;
using System.Collections.Generic;
using Steamworks.Data;

namespace Steamworks
{
	public static class SteamApps
	{
		public static bool IsSubscribedToApp(AppId appid) => false;

		public static bool IsDlcInstalled(AppId appid) => false;

		public static IEnumerable<DlcInformation> DlcInformation() => Array.Empty<DlcInformation>();
	}

	public struct AppId
	{
		public uint Value;

		public static implicit operator AppId(uint value) => new AppId { Value = value };

		public static implicit operator AppId(int value) => new AppId { Value = (uint)value };

		public static implicit operator uint(AppId value) => value.Value;

		public override string ToString() => Value.ToString();
	}
}
