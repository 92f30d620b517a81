/*
 * Result rules for solo time trials, where every line is shown and each line number picks its own
 * text. The lines hold the run time, a high-score label, the personal best, a margin or the gold
 * time, a medal name, the author time and the gold time. High-score checks go through WinCompare's
 * time-trial methods, and only when the win comparer is DefaultRace. Colours follow the medal
 * tiers first, and only after that the line-specific personal-best green.
 */
using System;
using UnityEngine;

public class GameMode_TimeTrial : GameModeBase
{
	public override bool GetSoloLineActive(int line)
	{
		if (line == 0)
		{
			return true;
		}
		if (line == 1)
		{
			return true;
		}
		if (line == 2)
		{
			return true;
		}
		if (line == 3)
		{
			return true;
		}
		if (line == 4)
		{
			return true;
		}
		if (line == 5)
		{
			return true;
		}
		if (line == 6)
		{
			return true;
		}
		return true;
	}

	public float GetBestHighScore()
	{
		float soloTimeTrialHighScore = WinCompare.instance.soloTimeTrialHighScore;
		if (soloTimeTrialHighScore == 0f)
		{
			return goldTime;
		}
		return Mathf.Min(soloTimeTrialHighScore, goldTime);
	}

	public override string GetResultString(WinCompare.Result result, int line, int value)
	{
		switch (line)
		{
		case 0:
			if (result.time == 0f)
			{
				return "<color=red>HelaasPindakaas";
			}
			return Appeaser.ConvertToRaceTime(result.time);
		case 2:
			if (NewPersonalScore(result))
			{
				return Translate("New High Score!");
			}
			return Translate("High Score");
		case 3:
			return GetFormattedTime(personalBestTime);
		case 4:
			// With a best of 40 and a run of 38.2, the margin of 1.8 is shown. A slower or equal
			// run shows the gold time with its size tags stripped.
			if (GetBestHighScore() > result.time)
			{
				return Appeaser.ConvertToRaceTime(GetBestHighScore() - result.time);
			}
			return GetFormattedTime(goldTime).Replace("<size=50>", "").Replace("</size>", "");
		case 5:
			if (result.time == 0f)
			{
				return "<color=red>HP!!";
			}
			if (!result.IsVictory)
			{
				return Translate("<color=red>Retry");
			}
			if (result.time <= authorTime)
			{
				return "<color=#008FFF>Author";
			}
			if (result.time <= goldTime)
			{
				return "<color=#FFD700>Gold";
			}
			if (result.time <= silverTime)
			{
				return "<color=silver>Silver";
			}
			if (result.time <= bronzeTime)
			{
				return "<color=#cd7f32>Bronze";
			}
			return Translate("<color=white>Finished");
		case 6:
			return GetFormattedTime(authorTime);
		case 7:
			return GetFormattedTime(goldTime);
		default:
			return "N/A";
		}
	}

	public override Color GetResultsColor(WinCompare.Result result, int line, int value)
	{
		if (result.time == 0f)
		{
			return redColor;
		}
		if (!result.IsVictory)
		{
			return redColor;
		}
		if (result.time <= authorTime)
		{
			return Color.blue;
		}
		if (result.time <= goldTime)
		{
			return Color.yellow;
		}
		if (result.time <= silverTime)
		{
			return Color.white;
		}
		if (result.time <= bronzeTime)
		{
			return new Color32(205, 127, 50, 255);
		}
		// This is reached only when the time is slower than bronze, because every faster tier has
		// already returned.
		if (line == 3)
		{
			if (NewPersonalScore(result))
			{
				return greenColor;
			}
			return defaultColor;
		}
		return defaultColor;
	}

	public override string GetResultString(WinCompare.Result result)
	{
		// Only the line-based overload is usable; this one always throws.
		throw new Exception("Invalid text in Solo_TimeTrial");
	}

	public override bool NewHighScore(WinCompare.Result result)
	{
		if (currentWinComparer == WinComparerEnum.DefaultRace)
		{
			return WinCompare.instance.NewTimeTrialHighScore(result);
		}
		return false;
	}

	public override bool NewPersonalScore(WinCompare.Result result)
	{
		if (currentWinComparer == WinComparerEnum.DefaultRace)
		{
			return WinCompare.instance.NewTimeTrialPersonalScore(result);
		}
		return false;
	}
}
