/*
 * Download picks a route: a workshop ID above zero fetches the workshop item, otherwise the file
 * at the download URL is written to LevelData.Path. Each coroutine waits one frame, reports
 * through its own events and then destroys its game object.
 */
using System;
using System.Collections;
using System.IO;
using System.Threading.Tasks;
using Steamworks;
using Steamworks.Ugc;
using UnityEngine;
using UnityEngine.Networking;
using ZeepkistClient;
using ZeepkistNetworking;

/// <summary>
/// Downloads the lobby's level, from the workshop or else from its download address to
/// LevelData.Path, reporting progress through its events; removes itself when done.
/// </summary>
public class CoroutineDownloader : MonoBehaviour
{
	public event Action<float> WorkshopDownload;
	public event Action<bool> WorkshopDone;
	public event Action<float> Downloading;
	public event Action<string> DownloadEnd;

	private float progress;

	public void Download(LobbyLevel level, string authorName)
	{
		Debug.Log("Downloading " + level.LevelName + " by " + authorName);
		StartCoroutine(level.WorkshopID > 0 ? DownloadWorkshop(level.WorkshopID) : DownloadFile(level.DownloadUrl, LevelData.Path));
	}

	private IEnumerator DownloadWorkshop(ulong id)
	{
		yield return null;
		Task<Item?> query = SteamUGC.QueryFileAsync(id);
		while (!query.IsCompleted)
			yield return null;
		bool done = false;
		if (query.Result != null)
		{
			// The callback only stores progress; the loop below raises WorkshopDownload with it
			// once per frame.
			Task<bool> download = query.Result.Value.DownloadAsync(value => progress = value);
			while (!download.IsCompleted)
			{
				WorkshopDownload?.Invoke(progress);
				yield return null;
			}
			done = download.Result;
		}
		// False when no item was found or the download reported failure.
		WorkshopDone?.Invoke(done);
		Destroy(gameObject);
	}

	private IEnumerator DownloadFile(string url, string path)
	{
		yield return null;
		Downloading?.Invoke(0f);
		using (UnityWebRequest request = UnityWebRequest.Get(url))
		{
			yield return request.SendWebRequest();
			// On failure only an error is logged, so Downloading stays at 0 and DownloadEnd never
			// fires.
			if (request.result == UnityWebRequest.Result.Success)
			{
				// WriteAllBytes fails if the folder does not exist.
				Directory.CreateDirectory(Path.GetDirectoryName(path));
				File.WriteAllBytes(path, request.downloadHandler.data);
				Downloading?.Invoke(1f);
				DownloadEnd?.Invoke(path);
			}
			else
			{
				Debug.LogError("Level download failed: " + request.error);
			}
		}
		Destroy(gameObject);
	}
}
