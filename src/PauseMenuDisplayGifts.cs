using TMPro;
using UnityEngine;

/// <summary>
/// Shows the unlock descriptions in the pause menu. The 0.5 second delay gives the unlock manager
/// time to fill its text first.
/// </summary>
public class PauseMenuDisplayGifts : MonoBehaviour
{
	public TextMeshProUGUI theLabel;

	public void OnEnable()
	{
		Invoke("DrawUnlocks", 0.5f);
	}

	public void DrawUnlocks()
	{
		// Descriptions are split on CRLF only, so text that uses LF alone stays a single entry.
		string[] array = MonoBehaviourSingleton<UnlockManager>.Instance.unlockDescs.Split(new string[] { "\r\n" }, System.StringSplitOptions.None);
		string text = "";
		text = "\n";
		int num = 0;
		// At most the first 7 lines are shown. Each one is gated by Functions.Between with 1 and
		// the line count, and {EVENTCOLOR} is replaced with the event color.
		if (Functions.Between(num, 1, array.Length))
		{
			text += array[num].Replace("{EVENTCOLOR}", SharedPauseMenuData.eventColor);
		}
		num = 1;
		if (Functions.Between(num, 1, array.Length))
		{
			text = text + "\n" + array[num].Replace("{EVENTCOLOR}", SharedPauseMenuData.eventColor);
		}
		num = 2;
		if (Functions.Between(num, 1, array.Length))
		{
			text = text + "\n" + array[num].Replace("{EVENTCOLOR}", SharedPauseMenuData.eventColor);
		}
		num = 3;
		if (Functions.Between(num, 1, array.Length))
		{
			text = text + "\n" + array[num].Replace("{EVENTCOLOR}", SharedPauseMenuData.eventColor);
		}
		num = 4;
		if (Functions.Between(num, 1, array.Length))
		{
			text = text + "\n" + array[num].Replace("{EVENTCOLOR}", SharedPauseMenuData.eventColor);
		}
		num = 5;
		if (Functions.Between(num, 1, array.Length))
		{
			text = text + "\n" + array[num].Replace("{EVENTCOLOR}", SharedPauseMenuData.eventColor);
		}
		num = 6;
		if (Functions.Between(num, 1, array.Length))
		{
			text = text + "\n" + array[num].Replace("{EVENTCOLOR}", SharedPauseMenuData.eventColor);
		}
		theLabel.text = text;
	}

	/// <summary>
	/// A line with any double quote is not parsed; it yields the fixed pair "Error","Invalid".
	/// </summary>
	public string[] FastCSVSplit(string line)
	{
		string[] result = line.Split(',');
		if (line.Contains("\""))
		{
			result = "Error,Invalid".Split(',');
		}
		return result;
	}
}
