using UnityEngine;

public class GameMode_DefaultRace : GameModeBase
{
	public override bool GetSoloLineActive(int line)
	{
		if (line == 0)
		{
			return false;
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
			return false;
		}
		if (line == 4)
		{
			return true;
		}
		if (line == 5)
		{
			return false;
		}
		if (line == 6)
		{
			return false;
		}
		if (line == 7)
		{
			return false;
		}
		// Lines outside 0 to 7, including negative numbers, count as active.
		return true;
	}

	public override string GetResultString(WinCompare.Result result, int line, int value)
	{
		if (line == 4)
		{
			return GetResultString(result);
		}
		return "N/A";
	}

	public override Color GetResultsColor(WinCompare.Result result, int line, int value)
	{
		if (NewHighScore(result))
		{
			return greenColor;
		}
		return defaultColor;
	}

	public override string GetResultString(WinCompare.Result result)
	{
		// Any failure is caught and shown as N/A. This includes a null comparer when the win
		// comparer is not DefaultRace, and a comparer of another type.
		try
		{
			return ((WinCompare.defaultComparerStatic)GetResultComparer(maxRacePoints)).StringResult;
		}
		catch
		{
			return "N/A";
		}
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
