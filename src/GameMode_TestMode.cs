using System;
using UnityEngine;

public class GameMode_TestMode : GameModeBase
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
			return true;
		}
		// Unlike the other modes, unlisted line numbers default to inactive.
		return false;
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
		if (line == 6)
		{
			// A zero time is treated as no finish before the victory check, so it reads HP!!
			// rather than Retry.
			if (result.time == 0f)
			{
				return "<color=red>HP!!";
			}
			if (!result.IsVictory)
			{
				return Translate("<color=red>Retry");
			}
			// The bronze markup #cd7f32 matches the Color32(205, 127, 50) used for the bronze
			// colour.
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
			return "<color=white>Finished";
		}
		return "N/A";
	}

	public override bool NewHighScore(WinCompare.Result result)
	{
		return false;
	}

	public override bool NewPersonalScore(WinCompare.Result result)
	{
		return false;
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
		return defaultColor;
	}

	public override string GetResultString(WinCompare.Result result)
	{
		// Callers must use the line-based overload; this one always throws.
		throw new Exception("Invalid text in Solo_TestMode");
	}
}
