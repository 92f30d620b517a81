using System;
using System.Text.RegularExpressions;
using Steamworks;
using Steamworks.Data;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using ZeepkistClient;
using Object = UnityEngine.Object;

public class Steam_TheAchiever : MonoBehaviour
{
	public PlayerManager manager;

	public int previousMinute;

	/// <summary>
	/// Null until assigned in the inspector or in code.
	/// </summary>
	public string[] excludeList;

	public Regex timeValidator;

	/// <summary>
	/// The kinds of text a name filter can be applied to.
	/// </summary>
	public enum FilterPurpose
	{
		chat,
		player,
		room,
		level,
		AvatarName,
		Username,
		DoNotShowBelongingFilter,
		Artistic,
		Conservative,
		Profanity
	}

	/// <summary>
	/// Which players a list shows.
	/// </summary>
	public enum FilterType
	{
		All,
		Favorites
	}

	/// <summary>
	/// Editor settings carried from one scene to the next.
	/// </summary>
	public static class LEV_CrossSceneInformation
	{
		public static bool isActualFirstTimeLaunchMods = true;
		public static string settingsFilePath;
		public static bool tryToRetainUndoListOnLoadWithoutSaving;
	}

	/// <summary>
	/// Shows a short notice that fades out over fadeTime seconds.
	/// </summary>
	public class MessageToFadeHandler : MonoBehaviour
	{
		public TMP_Text messageText;
		public float fadeTime = 2f;
		public float timeLeft;

		public void CreateMessage(string message)
		{
			messageText.text = message;
			timeLeft = fadeTime;
			Update();
		}

		private void Update()
		{
			timeLeft = Mathf.Max(0f, timeLeft - Time.unscaledDeltaTime);
			Color color = messageText.color;
			color.a = fadeTime > 0f ? timeLeft / fadeTime : 0f;
			messageText.color = color;
		}
	}

	/// <summary>
	/// The achiever of the running scene, set when it wakes.
	/// </summary>
	public static Steam_TheAchiever current;

	private void Awake()
	{
		current = this;
	}

	/// <summary>
	/// Whether the text holds a word of excludeList, in any case.
	/// </summary>
	public bool Filter(string input, FilterPurpose purpose, FilterSpace space)
	{
		return GetFilteredString(purpose, input) != input;
	}

	/// <summary>
	/// The text with every word of excludeList, in any case, replaced by asterisks.
	/// </summary>
	public string GetFilteredString(FilterPurpose purpose, string input)
	{
		if (string.IsNullOrEmpty(input) || excludeList == null)
			return input;
		foreach (string word in excludeList)
		{
			if (!string.IsNullOrEmpty(word))
				input = Regex.Replace(input, Regex.Escape(word), match => new string('*', match.Length), RegexOptions.IgnoreCase);
		}
		return input;
	}

	/// <summary>
	/// Marks or unmarks a favourite; a player in the lobby is also told to the server.
	/// </summary>
	public void ToggleFavoritePlayer(ulong steamID)
	{
		if (ZeepkistNetwork.TryGetPlayer(steamID, out ZeepkistNetworkPlayer player))
			ZeepkistNetwork.AddOrRemoveFriend(player);
		else if (!ZeepkistNetwork.Friends.Remove(steamID))
			ZeepkistNetwork.Friends.Add(steamID);
	}
}
