/*
 * Pressing B runs fixed test inputs through a word-list check under each of the three filter
 * purposes and logs the results. Filter rereads BADWORDS.CSV from the level folder on every call.
 * For each row it takes column 0, 1 or 2 depending on the purpose, wraps it in word boundaries and
 * logs whether it matches the input, ignoring case.
 */
using System.IO;
using System.Text.RegularExpressions;
using UnityEngine;

public class TestingBadWords2 : MonoBehaviour
{
	public void Update()
	{
		if (Input.GetKeyDown(KeyCode.B))
		{
			DoTest();
		}
	}

	public void DoTest()
	{
		Filter("Krachtstation", Steam_TheAchiever.FilterPurpose.Artistic);
		Filter("Krachtstation", Steam_TheAchiever.FilterPurpose.Conservative);
		Filter("Krachtstation", Steam_TheAchiever.FilterPurpose.Profanity);
		Filter("pielaap", Steam_TheAchiever.FilterPurpose.Artistic);
		Filter("pielaap", Steam_TheAchiever.FilterPurpose.Conservative);
		Filter("pielaap", Steam_TheAchiever.FilterPurpose.Profanity);
		Filter("cunt", Steam_TheAchiever.FilterPurpose.Artistic);
		Filter("cunt", Steam_TheAchiever.FilterPurpose.Conservative);
		Filter("cunt", Steam_TheAchiever.FilterPurpose.Profanity);
		Filter("https://discord.com/api/webhooks/YOUR_WEBHOOK_ID/YOUR_WEBHOOK_TOKEN", Steam_TheAchiever.FilterPurpose.Artistic);
		Filter("https://discord.com/api/webhooks/YOUR_WEBHOOK_ID/YOUR_WEBHOOK_TOKEN", Steam_TheAchiever.FilterPurpose.Conservative);
		Filter("https://discord.com/api/webhooks/YOUR_WEBHOOK_ID/YOUR_WEBHOOK_TOKEN", Steam_TheAchiever.FilterPurpose.Profanity);
	}

	public void Filter(string input, Steam_TheAchiever.FilterPurpose purpose)
	{
		string text = "";
		string[] array = File.ReadAllLines(Path.Combine(BasePathHelper.GetLevelPath(), "BADWORDS.CSV"));
		foreach (string line in array)
		{
			// Each row must hold the chosen column, so Profanity needs three comma-separated
			// fields.
			string[] array2 = line.Split(',');
			if (purpose == Steam_TheAchiever.FilterPurpose.Conservative)
			{
				text = array2[0];
			}
			else if (purpose == Steam_TheAchiever.FilterPurpose.Artistic)
			{
				text = array2[1];
			}
			else if (purpose == Steam_TheAchiever.FilterPurpose.Profanity)
			{
				text = array2[2];
			}
			// The word enters the pattern unescaped, so regex characters in it act as syntax.
			// Example: "cat" matches "Cat food" but not "catalog".
			string pattern = "\\b" + text + "\\b";
			Debug.Log(text);
			Debug.Log(Regex.IsMatch(input, pattern, RegexOptions.IgnoreCase).ToString() + " <- " + input);
		}
	}
}
