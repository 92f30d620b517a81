using System;
using UnityEngine;

/// <summary>
/// Debug texts shown on the race screen, such as the reason of the last death.
/// </summary>
public class DebugTextManager : MonoBehaviour
{
	/// <summary>
	/// A text shown by its translation key.
	/// </summary>
	[Serializable]
	public class TranslatedText
	{
		public string translationKey;
	}

	public static DebugTextManager instance;

	public TranslatedText text_deathReason = new TranslatedText();

	public void Awake()
	{
		instance = this;
	}
}
