/*
 * Forwards log messages to the PlayerManager. Log, LogError and LogCustomColor behave the same:
 * each passes only the message text to manager.OnLog and ignores the duration and colours. Without
 * a manager they log an error and stop and clear any coroutines tracked in the list.
 * ShowWorkshopDownloadingTooltip hides the workshop panel and sets placeholder text whatever its
 * arguments.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class ZeepsystemMessenger : MonoBehaviour
{
	
	public PlayerManager manager;
	public TextMeshProUGUI theText;
	public Image loadingBar;
	public Image background;
	public Image textBubble;
	public Image frog;
	public Image workshopLogMessagePanel;
	public TextMeshProUGUI workshopLogTheText;
	public Color log_text;
	public Color log_background;
	public Color logError_text;
	public Color logError_background;
	public Sprite frogHappy;
	public Sprite frogAngry;
	public List<Coroutine> coroutines;
	public int dotdotdot = 1;

	public void ShowWorkshopDownloadingTooltip(bool show, string progress)
	{
		this.workshopLogMessagePanel.gameObject.SetActive(false);
		this.workshopLogTheText.text = "Reserved for workshop downloading messages";
	}

	public void LogCustomColor(string message, float duration, Color textColor, Color backgroundColor)
	{
		if (this.manager != null)
		{
			this.manager.OnLog(message);
		}
		else
		{
			Debug.LogError("Log Manager is Null!");
			if (this.coroutines.Count > 0)
			{
				foreach (Coroutine coroutine in this.coroutines)
				{
					base.StopCoroutine(coroutine);
				}
				this.coroutines.Clear();
			}
		}
	}

	public void Log(string message, float duration)
	{
		if (this.manager != null)
		{
			this.manager.OnLog(message);
		}
		else
		{
			Debug.LogError("Log Manager is Null!");
			if (this.coroutines.Count > 0)
			{
				foreach (Coroutine coroutine in this.coroutines)
				{
					base.StopCoroutine(coroutine);
				}
				this.coroutines.Clear();
			}
		}
	}

	public void LogError(string message, float duration)
	{
		if (this.manager != null)
		{
			this.manager.OnLog(message);
		}
		else
		{
			Debug.LogError("Log Manager is Null!");
			if (this.coroutines.Count > 0)
			{
				foreach (Coroutine coroutine in this.coroutines)
				{
					base.StopCoroutine(coroutine);
				}
				this.coroutines.Clear();
			}
		}
	}

	public IEnumerator Message(float duration)
	{
		// Message waits the given duration before touching the list, so its clearing happens that
		// many seconds after it starts.
		yield return new WaitForSeconds(duration);
		if (this.manager != null)
		{
			// With a manager present, the tracked coroutines are forgotten without being stopped;
			// only the no-manager branch stops them.
			this.coroutines.Clear();
		}
		else
		{
			foreach (Coroutine coroutine in coroutines)
			{
				StopCoroutine(coroutine);
			}
			coroutines.Clear();
		}
		yield break;
	}
}
