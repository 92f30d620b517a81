using System.IO;
using System.Threading.Tasks;
using UnityEngine;

/// <summary>
/// Helpers for unpacked level folders: reading an image file into a texture.
/// </summary>
public static class UnzipLevelFunction
{
	/// <summary>
	/// A missing file gives an empty 1x1 texture.
	/// </summary>
	public static async Task<Texture2D> LoadTextureAsync(string path)
	{
		Texture2D texture = new Texture2D(1, 1);
		if (File.Exists(path))
		{
			texture.LoadImage(await File.ReadAllBytesAsync(path));
		}
		return texture;
	}
}
