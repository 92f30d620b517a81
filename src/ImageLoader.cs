using System.Threading.Tasks;
using Steamworks;
using Steamworks.Ugc;
using UnityEngine;
using UnityEngine.Networking;

/// <summary>
/// Loads images from the workshop.
/// </summary>
public static class ImageLoader
{
    /// <summary>
    /// The preview image of a workshop item, or null when the item or its image cannot be had.
    /// </summary>
    public static async Task<Texture2D> LoadTexturePreview(ulong id)
    {
        Item? item = await SteamUGC.QueryFileAsync(id);
        if (item == null || string.IsNullOrEmpty(item.Value.PreviewImageUrl))
        {
            return null;
        }
        using (UnityWebRequest request = UnityWebRequest.Get(item.Value.PreviewImageUrl))
        {
            UnityWebRequestAsyncOperation operation = request.SendWebRequest();
            while (!operation.isDone)
            {
                await Task.Yield();
            }
            if (request.result != UnityWebRequest.Result.Success)
            {
                return null;
            }
            Texture2D texture = new Texture2D(2, 2);
            return texture.LoadImage(request.downloadHandler.data) ? texture : null;
        }
    }
}
