using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using Steamworks;
using Steamworks.Ugc;

/// <summary>
/// Downloads a workshop level and installs it into the Levels folder.
/// </summary>
public static class DownloadPublishedFile
{
	/// <summary>
	/// An id on passList was downloaded before and passes at once; otherwise the item is subscribed
	/// to when asked, downloaded, and added to passList.
	/// </summary>
	public static async Task<bool> DownloadLevel(ulong id, List<ulong> passList, bool subscribe)
	{
		if (passList.Contains(id))
		{
			return true;
		}
		Item? item = await SteamUGC.QueryFileAsync(id);
		if (!item.HasValue)
		{
			return false;
		}
		if (subscribe && !item.Value.IsSubscribed)
		{
			await item.Value.Subscribe();
		}
		if (!await item.Value.DownloadAsync())
		{
			return false;
		}
		passList.Add(id);
		return true;
	}

	/// <summary>
	/// Copies the item's level files into the given subfolder of the Levels folder.
	/// </summary>
	public static void InstallLevel(Item item, string folder)
	{
		if (!item.IsInstalled)
		{
			return;
		}
		string target = Path.Combine(LevelLoader.LevelsFolder, folder);
		Directory.CreateDirectory(target);
		foreach (string file in Directory.GetFiles(item.Directory, "*.zeeplevel"))
		{
			File.Copy(file, Path.Combine(target, Path.GetFileName(file)), true);
		}
	}
}
