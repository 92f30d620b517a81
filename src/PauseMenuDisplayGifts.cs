/*
 * Fills a pause-menu label with at most seven lines of UnlockManager's unlock text, replacing
 * {EVENTCOLOR} with SharedPauseMenuData.eventColor. Drawing starts half a second after the object
 * is enabled.
 */
using TMPro;
using UnityEngine;

public class PauseMenuDisplayGifts : MonoBehaviour
{
	public TextMeshProUGUI theLabel;

	public void OnEnable()
	{
		// Invoke finds DrawUnlocks by name, so renaming it breaks this call without a compile
		// error.
		Invoke("DrawUnlocks", 0.5f);
	}

	public void DrawUnlocks()
	{
		// Splits only on CRLF, so text with bare newlines stays as one line.
		string[] unlockLines = MonoBehaviourSingleton<UnlockManager>.Instance.unlockDescs.Split(new string[] { "\r\n" }, System.StringSplitOptions.None);
		string labelText = "\n";
		int lineIndex = 0;
		// Each index from 0 to 6 is appended only if Functions.Between accepts it against 1 and
		// the line count. The first append needs no separator because labelText already starts
		// with a newline.
		if (Functions.Between(lineIndex, 1, unlockLines.Length))
		{
			labelText += unlockLines[lineIndex].Replace("{EVENTCOLOR}", SharedPauseMenuData.eventColor);
		}
		lineIndex = 1;
		if (Functions.Between(lineIndex, 1, unlockLines.Length))
		{
			labelText = labelText + "\n" + unlockLines[lineIndex].Replace("{EVENTCOLOR}", SharedPauseMenuData.eventColor);
		}
		lineIndex = 2;
		if (Functions.Between(lineIndex, 1, unlockLines.Length))
		{
			labelText = labelText + "\n" + unlockLines[lineIndex].Replace("{EVENTCOLOR}", SharedPauseMenuData.eventColor);
		}
		lineIndex = 3;
		if (Functions.Between(lineIndex, 1, unlockLines.Length))
		{
			labelText = labelText + "\n" + unlockLines[lineIndex].Replace("{EVENTCOLOR}", SharedPauseMenuData.eventColor);
		}
		lineIndex = 4;
		if (Functions.Between(lineIndex, 1, unlockLines.Length))
		{
			labelText = labelText + "\n" + unlockLines[lineIndex].Replace("{EVENTCOLOR}", SharedPauseMenuData.eventColor);
		}
		lineIndex = 5;
		if (Functions.Between(lineIndex, 1, unlockLines.Length))
		{
			labelText = labelText + "\n" + unlockLines[lineIndex].Replace("{EVENTCOLOR}", SharedPauseMenuData.eventColor);
		}
		lineIndex = 6;
		if (Functions.Between(lineIndex, 1, unlockLines.Length))
		{
			labelText = labelText + "\n" + unlockLines[lineIndex].Replace("{EVENTCOLOR}", SharedPauseMenuData.eventColor);
		}
		theLabel.text = labelText;
	}

	/// <summary>
	/// Splits on every comma without quote handling. Any line containing a double quote returns the
	/// two fields "Error" and "Invalid".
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
