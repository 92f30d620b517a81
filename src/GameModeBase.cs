/*
 * Supplies shared state and formatting for result-screen rules that subclasses fill in line by
 * line. The medal thresholds set through SetHighscores and the chosen win comparer feed both the
 * comparer factory and the subclasses' colour and text decisions. GetFormattedTime builds
 * TextMeshPro rich text and wraps digits in size tags. The abstract members let a results screen
 * ask, for each numbered line, whether it is shown, what text it holds and what colour it uses.
 */
using System.Collections.Generic;
using UnityEngine;

public abstract partial class GameModeBase : MonoBehaviour
{
	public enum MultiplayEnum
	{
		Solo,
		Split
	}

	public enum WinComparerEnum
	{
		None,
		DefaultRace,
		CatBowling
	}

	public Color defaultColor;

	public Color greenColor;

	public Color redColor;

	public Color whiteColor;

	public WinComparerEnum currentWinComparer;

	public MultiplayEnum multiplay;

	public string racePointsName = "DEFAULT";

	public Sprite racePointsIcon;

	public bool timeLimit;

	public int maxRacePoints;

	public float authorTime;

	public float personalBestTime;

	public float goldTime;

	public float silverTime;

	public float bronzeTime;

	public IComparer<WinCompare.Result> GetResultComparer(int racepoints)
	{
		if (currentWinComparer == WinComparerEnum.DefaultRace)
		{
			return WinCompare.defaultComparer(racepoints);
		}
		if (currentWinComparer == WinComparerEnum.CatBowling)
		{
			return new WinCompare.CatComparer(racepoints, LevelMode.catsToNeedToLive);
		}
		// None yields null, so callers must handle a missing comparer.
		return null;
	}

	public void SetMaxRacePoints(int _points)
	{
		maxRacePoints = _points;
	}

	public void SetHighscores(float author, float pb, float gold, float silver, float bronze)
	{
		authorTime = author;
		personalBestTime = pb;
		goldTime = gold;
		silverTime = silver;
		bronzeTime = bronze;
	}

	public string GetFormattedTime(float time)
	{
		// Any negative time returns red markup at once instead of a clock value.
		if (time < 0f)
		{
			return "<color=red>HP!!";
		}
		// The time is rounded to hundredths before it is split: 75.456 becomes 75.46, which gives
		// 15.46 seconds and 1 minute.
		float roundedTime = Mathf.Round(time * 100f) / 100f;
		float seconds = roundedTime % 60f;
		int minutes = (int)((roundedTime - seconds) / 60f);
		char[] minuteChars = Appeaser.GetPadZero(minutes, 2).ToCharArray();
		string str = minuteChars[0].ToString() ?? "";
		// Characters are compared by value, so any digit equal to the first one takes the first
		// branch wherever it sits. For the string "01" the result is "0<size=50>0</size>1".
		foreach (char c in minuteChars)
		{
			if (minuteChars[0] == c)
			{
				str = str + "<size=50>" + c;
				continue;
			}
			if (minuteChars[1] == c)
			{
				str += "</size>";
			}
			str += c;
		}
		char[] secondChars = Appeaser.GetPadZero(seconds, 2).ToCharArray();
		str = str + "." + secondChars[0];
		foreach (char c2 in secondChars)
		{
			if (secondChars[0] == c2)
			{
				str = str + "<size=50>" + c2;
				continue;
			}
			if (secondChars[1] == c2)
			{
				str += "</size>";
			}
			str += c2;
		}
		return str;
	}

	public string GetFirstSecondEtcAbbrevation(int i)
	{
		// Only 1, 2 and 3 get their own suffix; 11, 12, 21 and every other value get th.
		return i switch
		{
			1 => "<size=40%>" + Translate("st") + "</size>", 
			2 => "<size=40%>" + Translate("nd") + "</size>", 
			3 => "<size=40%>" + Translate("rd") + "</size>", 
			_ => "<size=40%>" + Translate("th") + "</size>", 
		};
	}

	/// <summary>
	/// The result lines are written in English; no translation table covers them, so the text is
	/// returned as given.
	/// </summary>
	public string Translate(string text)
	{
		return text;
	}

	public abstract bool GetSoloLineActive(int line);

	public abstract string GetResultString(WinCompare.Result result, int line, int value);

	public abstract Color GetResultsColor(WinCompare.Result result, int line, int value);

	public abstract string GetResultString(WinCompare.Result result);

	public abstract bool NewHighScore(WinCompare.Result result);

	public abstract bool NewPersonalScore(WinCompare.Result result);
}
