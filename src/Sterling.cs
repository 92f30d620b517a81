using System.Collections;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The race interface of the local player: messages, position, the lightbar and the finish time.
/// </summary>
public class Sterling : MonoBehaviour
{
	public static Sterling instance;

	public GameObject raceUI;

	public GameObject screenPointerObject;

	public GameObject lightbar;

	public TMP_Text messageText;

	public Image messageBackground;

	public TMP_Text secondLineText;

	public TMP_Text positionText;

	public string yourFinishTime;

	public void Awake()
	{
		instance = this;
	}

	public void NoRaceUI()
	{
		raceUI.SetActive(false);
	}

	public void TimeoutMessage()
	{
		StartCoroutine(ShowMessage(CY_Colour.uiRed, CY_Colour.uiRed, "TIMED OUT"));
	}

	public void SetYouDied()
	{
		StartCoroutine(ShowMessage(CY_Colour.uiRed, CY_Colour.uiRed, "YOU DIED"));
	}

	/// <summary>
	/// Shows the lightbar and hands it back.
	/// </summary>
	public GameObject GetLightbar()
	{
		lightbar.SetActive(true);
		return lightbar;
	}

	public void SetPosition(int position)
	{
		positionText.text = position.ToString();
	}

	/// <summary>
	/// Formats seconds as minutes, seconds and milliseconds, for example 75.5 as 01:15.500.
	/// </summary>
	public string NumberToTime(float time)
	{
		int minutes = (int)(time / 60f);
		float seconds = time - minutes * 60;
		return minutes.ToString("00") + ":" + seconds.ToString("00.000");
	}

	/// <summary>
	/// Shows the message for the given seconds, then clears it. With splitLines the first line
	/// stays in the message text and the rest goes to the second line, in its own colour.
	/// </summary>
	public IEnumerator ShowMessage(Color textColor, Color backgroundColor, string message, float duration = 3f, Color firstLineColor = default, Color secondLineColor = default, bool splitLines = false)
	{
		messageText.color = textColor;
		messageBackground.color = backgroundColor;
		messageText.text = message;
		if (splitLines)
		{
			int lineEnd = message.IndexOf('\n');
			if (lineEnd >= 0)
			{
				messageText.text = message.Substring(0, lineEnd);
				secondLineText.text = message.Substring(lineEnd + 1);
			}
			messageText.color = firstLineColor;
			secondLineText.color = secondLineColor;
		}
		yield return new WaitForSeconds(duration);
		messageText.text = "";
		secondLineText.text = "";
	}
}
