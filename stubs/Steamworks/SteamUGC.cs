// Stand-in for Facepunch.Steamworks' SteamUGC: workshop items are folders <id>/ (item.json with title, owner and dates; content/; a preview) in a local workshop folder.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Steamworks.Data;
using Steamworks.Ugc;

namespace Steamworks
{
	public static class SteamUGC
	{
		public static Task<Item?> QueryFileAsync(PublishedFileId fileId)
		{
			ItemRecord record = Read(fileId);
			// Answers at once from item.json in the local folder, null when it is missing, whereas
			// Facepunch.Steamworks queries Steam's servers.
			return Task.FromResult(record == null ? (Item?)null : new Item(record));
		}

		internal static string Folder
		{
			get
			{
				string path = Environment.GetEnvironmentVariable("STEAM_WORKSHOP_PATH");
				return string.IsNullOrEmpty(path) ? Path.Combine(StandInStore.Folder, "workshop") : path;
			}
		}

		internal static string ItemFolder(ulong id) => Path.Combine(Folder, id.ToString());

		internal static string InstallFolder(ulong id) => Path.Combine(StandInStore.Folder, "installed", id.ToString());

		internal static ItemRecord Read(ulong id)
		{
			string file = Path.Combine(ItemFolder(id), "item.json");
			if (!File.Exists(file))
				return null;
			ItemRecord record = JsonConvert.DeserializeObject<ItemRecord>(File.ReadAllText(file));
			record.Id = id;
			return record;
		}

		internal static List<ItemRecord> ReadAll()
		{
			if (!Directory.Exists(Folder))
				return new List<ItemRecord>();
			return Directory.GetDirectories(Folder)
				.Select(dir => ulong.TryParse(Path.GetFileName(dir), out ulong id) ? Read(id) : null)
				.Where(record => record != null).ToList();
		}

		internal static bool Install(ulong id)
		{
			ItemRecord record = Read(id);
			if (record == null)
				return false;
			Uninstall(id);
			CopyFolder(Path.Combine(ItemFolder(id), "content"), InstallFolder(id));
			StandInStore.State.Installed[id] = record.Updated;
			StandInStore.Save();
			return true;
		}

		internal static void Uninstall(ulong id)
		{
			if (Directory.Exists(InstallFolder(id)))
				Directory.Delete(InstallFolder(id), true);
			StandInStore.State.Installed.Remove(id);
		}

		internal static void CopyFolder(string from, string to)
		{
			Directory.CreateDirectory(to);
			if (!Directory.Exists(from))
				return;
			foreach (string dir in Directory.GetDirectories(from, "*", SearchOption.AllDirectories))
				Directory.CreateDirectory(Path.Combine(to, Path.GetRelativePath(from, dir)));
			foreach (string file in Directory.GetFiles(from, "*", SearchOption.AllDirectories))
				File.Copy(file, Path.Combine(to, Path.GetRelativePath(from, file)), true);
		}
	}

	internal class ItemRecord
	{
		public ulong Id;
		public string Title;
		public ulong Owner;
		public DateTime Created;
		public DateTime Updated;
		public string Preview;
	}
}
