using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Scene-wide services the level catalogue uses: how many official levels to load on the loading
/// screen, the popups and the word filter.
/// </summary>
public class Singleton : MonoBehaviour
{
	public static Singleton Instance;

	public int maxPopulatedLevels = 30;

	public PopupHandler popupHandler = new PopupHandler();

	public AudioStuff audioStuff = new AudioStuff();

	public void Awake()
	{
		Instance = this;
	}

	/// <summary>
	/// Keeps the popups that were asked for; the newest is last.
	/// </summary>
	[System.Serializable]
	public class PopupHandler
	{
		public List<string> shownPopups = new List<string>();

		public void CreateOk(string title, string message, bool closeOthers)
		{
			if (closeOthers)
			{
				shownPopups.Clear();
			}
			shownPopups.Add(title + "\n" + message);
			Debug.LogWarning(title + ": " + message);
		}
	}

	/// <summary>
	/// Replaces each listed bad word, in any case, with asterisks of the same length.
	/// </summary>
	[System.Serializable]
	public class AudioStuff
	{
		public List<string> badWords = new List<string>();

		public string CensorBadWords(string text)
		{
			foreach (string word in badWords)
			{
				if (word.Length > 0)
				{
					text = System.Text.RegularExpressions.Regex.Replace(text, System.Text.RegularExpressions.Regex.Escape(word), new string('*', word.Length), System.Text.RegularExpressions.RegexOptions.IgnoreCase);
				}
			}
			return text;
		}
	}
}
