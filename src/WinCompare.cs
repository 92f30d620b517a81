/*
 * Holds race result records and the comparers that rank them, plus shared solo high-score checks
 * and conversions between split lists and plain float lists. A Result collects SplitTime entries
 * through AddCheckpoint and SetTime. The comparers order results by splits reached then time, by
 * finished then time, or by cats kept, points and time. Each comparer returns 0 when either side
 * is null, and ChampionshipComparer ranks rows by points this round, highest first.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public static class WinCompare
{
	public class Result
	{
		public int playerNum;

		public float time;

		public int racepoints;

		public int position;

		public int championShipIndex;

		public List<SplitTime> split_times;

		public string playerName;

		public int playerNumber;

		public int place;

		public int placeP1;

		public bool finished;

		public ResultType completeType;

		public SteamData steamData;

		/// <summary>
		/// A run counts as won when it reached the finish with a time.
		/// </summary>
		public bool IsVictory
		{
			get { return finished && time > 0f; }
		}

		/// <summary>
		/// split_times has no initializer, so it must be assigned before SetTime or AddCheckpoint.
		/// The final time is also added as a split, so a finished run counts one more split in
		/// DefaultRaceComparer.
		/// </summary>
		public void SetTime(float _time)
		{
			WinCompare.SplitTime item = new WinCompare.SplitTime
			{
				time = _time
			};

			this.time = _time;
			this.split_times.Add(item);
		}

		public void AddCheckpoint(WinCompare.SplitTime splitTime)
		{
			this.split_times.Add(splitTime);
		}

		public int GetCurrentRacePoints()
		{
			// Position 0 maps to 25, and each later place gets one less, down to 17 at position 8.
			// Any other position, including a negative one, gets 16.
			if (this.position == 0)
			{
				this.racepoints = 25;
			} else if (this.position == 1)
			{
				this.racepoints = 24;
			} else if (this.position == 2)
			{
				this.racepoints = 23;
			} else if (this.position == 3)
			{
				this.racepoints = 22;
			} else if (this.position == 4)
			{
				this.racepoints = 21;
			} else if (this.position == 5)
			{
				this.racepoints = 20;
			} else if (this.position == 6)
			{
				this.racepoints = 19;
			} else if (this.position == 7)
			{
				this.racepoints = 18;
			} else if (this.position == 8)
			{
				this.racepoints = 17;
			} else
			{
				this.racepoints = 16;
			}
			// The extra point makes first place 26 and anything past position 8 worth 17, and the
			// value is also kept in racepoints.
			this.racepoints++;
			return this.racepoints;
		}

	}

    public class ChampionshipResult
    {
        public int playerNum;

        public int pointsThisRound;

        public int pointTotal;

        public int racepointBonus;

        public int timeBonus;

        public int resultIndex;

        public int position;

        public int place;

        public string playerName;
    }

    public class ChampionshipComparer : IComparer<WinCompare.ChampionshipResult>
    {
        public int Compare(WinCompare.ChampionshipResult x, WinCompare.ChampionshipResult y)
        {
            if (x == null || y == null)
            {
                return 0;
            }
            return y.pointsThisRound.CompareTo(x.pointsThisRound);
        }
    }

	public class DefaultRaceComparer : IComparer<WinCompare.Result>
	{
		public int checkpoints;

		public int Compare(WinCompare.Result x, WinCompare.Result y)
		{
			if (x == null || y == null)
			{
				return 0;
			}
			// More splits means further through the race, so that run ranks first. Only runs with
			// equal split counts fall back to the lower time; with 3 splits against 2, x sorts
			// first (-1).
			if (x.split_times.Count == y.split_times.Count)
			{
				return x.time.CompareTo(y.time);
			}
			if (x.split_times.Count > y.split_times.Count)
			{
				return -1;
			}
			return 1;
		}
	}

    public class SplitTime
    {
        public float time;

        public float velocity;

        public float CurrentTime
        {
            get { return time; }
        }

        public float Velocity
        {
            get { return velocity; }
        }
    }

	public enum ResultType
	{
		Normal
	}

	/// <summary>
	/// The Steam side of a result: the racer's avatar.
	/// </summary>
	public class SteamData
	{
		public Sprite userSprite;

		public Sprite ReadUserSprite()
		{
			return userSprite;
		}
	}

	/// <summary>
	/// Orders results like DefaultRaceComparer and describes the race points as text.
	/// </summary>
	public class defaultComparerStatic : DefaultRaceComparer
	{
		public string StringResult;

		/// <summary>
		/// The race points number is kept both as checkpoints and as its text in StringResult.
		/// </summary>
		public defaultComparerStatic(int racepoints)
		{
			checkpoints = racepoints;
			StringResult = racepoints.ToString();
		}
	}

	/// <summary>
	/// Time-trial order: finished runs first, then the lowest time.
	/// </summary>
	public class ResultComparer : IComparer<WinCompare.Result>
	{
		public int racepoints;

		public string StringResult;

		public ResultComparer(int _racepoints)
		{
			racepoints = _racepoints;
			StringResult = _racepoints.ToString();
		}

		public int Compare(WinCompare.Result x, WinCompare.Result y)
		{
			if (x == null || y == null)
			{
				return 0;
			}
			// Unfinished runs still sort among themselves by time.
			if (x.finished != y.finished)
			{
				return x.finished ? -1 : 1;
			}
			return x.time.CompareTo(y.time);
		}
	}

	/// <summary>
	/// Cat bowling: a racer who kept at least catsToNeedToLive cats ranks first, then more race
	/// points, then the lowest time.
	/// </summary>
	public class CatComparer : IComparer<WinCompare.Result>
	{
		public int racepoints;

		public int catsToNeedToLive;

		public CatComparer(int _racepoints, int _catsToNeedToLive)
		{
			racepoints = _racepoints;
			catsToNeedToLive = _catsToNeedToLive;
		}

		public int Compare(WinCompare.Result x, WinCompare.Result y)
		{
			if (x == null || y == null)
			{
				return 0;
			}
			// With catsToNeedToLive at 3, racers with 4 and 2 points split on living first. Two
			// racers with 2 and 1 points both fail and sort by points, so the one with 2 comes
			// first.
			bool xLives = x.racepoints >= catsToNeedToLive;
			bool yLives = y.racepoints >= catsToNeedToLive;
			if (xLives != yLives)
			{
				return xLives ? -1 : 1;
			}
			if (x.racepoints != y.racepoints)
			{
				return y.racepoints.CompareTo(x.racepoints);
			}
			return x.time.CompareTo(y.time);
		}
	}

	/// <summary>
	/// The best solo times of the level being raced; its race starts from the level's kept best run.
	/// </summary>
	public class HighScores
	{
		public float soloTimeTrialHighScore;

		public float soloRegularRaceHighScore;

		/// <summary>
		/// True for a time that beats the stored best, or any time while none is stored.
		/// </summary>
		public bool NewTimeTrialHighScore(WinCompare.Result result)
		{
			// With a stored best of 50, a new time of 50 is false here but true for the
			// personal-score test below.
			return result.time > 0f && (soloTimeTrialHighScore == 0f || result.time < soloTimeTrialHighScore);
		}

		/// <summary>
		/// Same test as the high score, but a time equal to the stored best counts too.
		/// </summary>
		public bool NewTimeTrialPersonalScore(WinCompare.Result result)
		{
			return result.time > 0f && (soloTimeTrialHighScore == 0f || result.time <= soloTimeTrialHighScore);
		}
	}

	/// <summary>
	/// One HighScores object shared by every caller of WinCompare.
	/// </summary>
	public static HighScores instance = new HighScores();

	public static IComparer<WinCompare.Result> defaultComparer(int racepoints)
	{
		// It is returned as the interface, so callers sort with DefaultRaceComparer's order.
		return new defaultComparerStatic(racepoints);
	}

    /// <summary>
    /// Gives one entry per split, in the list's order; the velocity list below pairs with it by
    /// index.
    /// </summary>
    public static List<float> GetSplitsFromSplitsList(List<WinCompare.SplitTime> theSplits)
    {
        List<float> list = new List<float>();
        foreach (WinCompare.SplitTime splitTime in theSplits)
        {
            list.Add(splitTime.time);
        }
        return list;
    }

    public static List<float> GetVelocityFromSplitsList(List<WinCompare.SplitTime> theSplits)
    {
        List<float> list = new List<float>();
        foreach (WinCompare.SplitTime splitTime in theSplits)
        {
            list.Add(splitTime.velocity);
        }
        return list;
    }

    public static List<WinCompare.SplitTime> CreateSplitTimeList(List<float> newTime, List<float> newVelocity)
    {
        List<WinCompare.SplitTime> list = new List<WinCompare.SplitTime>();
        // Lists of different lengths give an empty result rather than a partial one, so 3 times
        // with 2 velocities returns no splits.
        if (newTime.Count == newVelocity.Count)
        {
            for (int i = 0; i < newTime.Count; i++)
            {
                list.Add(new WinCompare.SplitTime
                {
                    time = newTime[i],
                    velocity = newVelocity[i]
                });
            }
        }
        return list;
    }
}
