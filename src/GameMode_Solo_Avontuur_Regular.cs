using System;
using UnityEngine;

public class GameMode_Solo_Avontuur_Regular : GameModeBase
{
	public override bool GetSoloLineActive(int line)
	{
		if (line == 0)
		{
			return true;
		}
		if (line == 1)
		{
			return false;
		}
		if (line == 2)
		{
			return false;
		}
		if (line == 3)
		{
			return true;
		}
		if (line == 4)
		{
			return false;
		}
		if (line == 5)
		{
			return false;
		}
		if (line == 6)
		{
			return false;
		}
		return true;
	}

	public float GetBestHighScore()
	{
		float soloRegularRaceHighScore = WinCompare.instance.soloRegularRaceHighScore;
		// Zero means no stored score, so gold time is returned. Otherwise the faster of the two
		// wins: a stored 42.5 and a gold of 40 give 40.
		if (soloRegularRaceHighScore == 0f)
		{
			return goldTime;
		}
		return Mathf.Min(soloRegularRaceHighScore, goldTime);
	}

	public override string GetResultString(WinCompare.Result result, int line, int value)
	{
		if (line == 0)
		{
			if (result.time == 0f)
			{
				return "<color=red>HelaasPindakaas";
			}
			return Appeaser.ConvertToRaceTime(result.time);
		}
		if (line == 3)
		{
			if (result.IsVictory)
			{
				return Translate("<color=#00FF2A>Goal!");
			}
			return Translate("<color=red>Retry");
		}
		return "N/A";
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
		// Thresholds are checked from the fastest tier down and are expected to grow in that
		// order. With author 30, gold 35, silver 40 and bronze 50, a 38-second win is white.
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
		return defaultColor;
	}

	public override string GetResultString(WinCompare.Result result)
	{
		// Only the line-based overload is usable here; this one always throws.
		throw new Exception("Invalid text in Solo_Normal");
	}

	public override bool NewHighScore(WinCompare.Result result)
	{
		if (currentWinComparer == WinComparerEnum.DefaultRace)
		{
			// Counts as new while no score is stored, or when a won race beats the stored score.
			return WinCompare.instance.soloRegularRaceHighScore == 0f || (result.IsVictory && result.time < WinCompare.instance.soloRegularRaceHighScore);
		}
		return false;
	}

	public override bool NewPersonalScore(WinCompare.Result result)
	{
		if (currentWinComparer == WinComparerEnum.DefaultRace)
		{
			return WinCompare.instance.soloRegularRaceHighScore == 0f || (result.IsVictory && result.time < WinCompare.instance.soloRegularRaceHighScore);
		}
		return false;
	}
}
