using System;
using System.Collections.Generic;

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

		public void SetTime(float _time)
		{
			// Setting the finish time also adds it as the last split, so the split count shows how
			// far the racer got. split_times must already exist.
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

		/// <summary>
		/// position is zero-based, so first place gets 26 points and tenth place or lower gets 17.
		/// The ++ adds one to every entry in the table, and racepoints is overwritten.
		/// </summary>
		public int GetCurrentRacePoints()
		{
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
    }

    public class ChampionshipComparer : IComparer<WinCompare.ChampionshipResult>
    {
        public int Compare(WinCompare.ChampionshipResult x, WinCompare.ChampionshipResult y)
        {
            if (x == null || y == null)
            {
                return 0;
            }
            // y is compared with x, so the sort is in descending order of points this round, and
            // ties keep no set order.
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
			// More splits, meaning further along, ranks first. Only equal split counts are settled
			// by time, lowest first. The checkpoints field is never read.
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
    }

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
        // Lists of different lengths give an empty result instead of an error.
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
