using System;
using System.IO;
using System.Threading.Tasks;
using Steamworks;
using UnityEngine;

/// <summary>
/// Workshop helpers for the level select: the preview image of a workshop item.
/// </summary>
public static class WorkshopHelper
{
	/// <summary>
	/// Looks the item up and loads its preview image; an unknown item or one without a preview
	/// gives an empty 1x1 texture.
	/// </summary>
	public static async Task<Texture2D> GetPreviewFromFileIdAsync(ulong workshopid)
	{
		Texture2D texture = new Texture2D(1, 1);
		var item = await SteamUGC.QueryFileAsync(workshopid);
		if (item != null && item.Value.PreviewImageUrl != null)
		{
			string path = new Uri(item.Value.PreviewImageUrl).LocalPath;
			if (File.Exists(path))
			{
				texture.LoadImage(await File.ReadAllBytesAsync(path));
			}
		}
		return texture;
	}
}
