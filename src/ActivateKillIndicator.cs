using TMPro;
using UnityEngine;

/// <summary>
/// The race messages around dying and timing out: the kill prompt, the timeout countdowns and the
/// race time.
/// </summary>
public class ActivateKillIndicator : MonoBehaviour
{
	public static ActivateKillIndicator instance;

	public TMP_Text messageText;

	public TMP_Text pressToKillText;

	public TMP_Text timeOutText;

	public TMP_Text otherTimeOutText;

	public TMP_Text raceTimeText;

	public string currentTranslationKey;

	public void Awake()
	{
		instance = this;
	}

	/// <summary>
	/// Shows the message of a translation key, followed by the extra text. A lasting message stays
	/// until the next one; otherwise the kill prompt is cleared with it.
	/// </summary>
	public void LanguageGiven(string translationKey, bool lasting = false, string extra = "", bool hideTimeOut = false)
	{
		currentTranslationKey = translationKey;
		messageText.text = translationKey + extra;
		if (!lasting)
		{
			pressToKillText.text = "";
		}
		if (hideTimeOut)
		{
			timeOutText.text = "";
		}
	}

	public void SetPressToKillText(string text)
	{
		pressToKillText.text = text;
	}

	/// <summary>
	/// Shows the seconds left, never below zero.
	/// </summary>
	public void UpdateTimeOutIndicator(float secondsLeft, bool show)
	{
		timeOutText.text = show ? Mathf.Max(0f, secondsLeft).ToString("0.0") : "";
	}

	public void UpdateOtherTimeOutIndicator(float secondsLeft)
	{
		otherTimeOutText.text = Mathf.Max(0f, secondsLeft).ToString("0.0");
	}

	public void SetRaceTime(float time)
	{
		raceTimeText.text = Sterling.instance.NumberToTime(time);
	}
}
