using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Steamworks.Ugc;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.UI;

public partial class ThumbnailManager : MonoBehaviour
{
    public static ThumbnailManager of;

    public Dictionary<ulong, Texture2D> WorkshopThumbnailCache = new Dictionary<ulong, Texture2D>();

    public Dictionary<string, Texture2D> LevelThumbnailCache = new Dictionary<string, Texture2D>();
    
	/// <summary>
	/// Awake assigns Instance; the static field "of" is never assigned in the shown code.
	/// </summary>
	public static ThumbnailManager Instance { get; set; }

	public static ThumbnailManager instance => Instance;

	/// <summary>
	/// Outline colors of the character and the soapbox as they were before a thumbnail changed them.
	/// </summary>
	public Color originalCharacterOutlineColor;
	public Color originalSoapboxOutlineColor;

	public void Awake()
	{
		ThumbnailManager.Instance = this;
	}

	[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public async global::System.Threading.Tasks.Task<global::UnityEngine.Texture2D> GetWorkshopTextureAsync(ulong id)
	{
		Texture2D result;
		// Each id is fetched once; every later call returns the cached texture, even one that was
		// stored as null.
		if (this.WorkshopThumbnailCache.TryGetValue(id, out result))
		{
			return result;
		}
		// Two calls for the same id made before the first completes both fetch it, and the later
		// result overwrites the earlier.
		result = await ImageLoader.LoadTexturePreview(id);
		this.WorkshopThumbnailCache[id] = result;
		return result;
	}

	[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public async global::System.Threading.Tasks.Task<global::UnityEngine.Texture2D> GetLevelThumbnailAsync(string leveluid)
    {
		Texture2D result;
		if (this.LevelThumbnailCache.TryGetValue(leveluid, out result))
		{
			return result;
		}
		result = await ThumbnailManager.GetThumbnailFromUgc(leveluid);
		this.LevelThumbnailCache[leveluid] = result;
		return result;
	}

    public bool TryGetLevelThumbnail(string leveluid, out Texture2D thumbnail)
    {
        // A null uid returns false instead of reaching Dictionary.TryGetValue, which throws on a
        // null key.
        if (leveluid == null)
        {
            thumbnail = null;
            return false;
        }
        return this.LevelThumbnailCache.TryGetValue(leveluid, out thumbnail);
    }
    /// <summary>
    /// A new texture of the target size, each pixel taken from the nearest pixel of the source.
    /// </summary>
    public Texture2D Resize(Texture2D texture2D, int targetX, int targetY)
    {
        Color32[] source = texture2D.GetPixels32();
        Color32[] pixels = new Color32[targetX * targetY];
        for (int y = 0; y < targetY; y++)
        {
            for (int x = 0; x < targetX; x++)
            {
                pixels[y * targetX + x] = source[(y * texture2D.height / targetY) * texture2D.width + x * texture2D.width / targetX];
            }
        }
        Texture2D result = new Texture2D(targetX, targetY);
        result.SetPixels32(pixels);
        result.Apply();
        return result;
    }

    /// <summary>
    /// The preview image of the workshop item that holds the level, or null when the level is
    /// unknown or not from the workshop.
    /// </summary>
    public static async Task<Texture2D> GetThumbnailFromUgc(string leveluid)
    {
        LevelManager levels = LevelManager.Instance;
        if (levels == null || !levels.TryGetLevel(leveluid, out LevelScriptableObject level) || level.WorkshopID == 0)
        {
            return null;
        }
        return await ImageLoader.LoadTexturePreview(level.WorkshopID);
    }
}
