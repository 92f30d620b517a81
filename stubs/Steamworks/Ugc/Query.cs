// Stand-in for Facepunch.Steamworks' Ugc.Query: lists the items of the local workshop folder that the user subscribed to, 50 to a page.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Steamworks.Ugc
{
	public struct Query
	{
		bool subscribed;

		public static Query Items => new Query();

		public Query WhereUserSubscribed(SteamId user = default)
		{
			subscribed = true;
			return this;
		}

		public Task<ResultPage?> GetPageAsync(int page)
		{
			bool onlySubscribed = subscribed;
			List<ItemRecord> found = SteamUGC.ReadAll().Where(item => !onlySubscribed || StandInStore.State.Subscribed.Contains(item.Id)).ToList();
			found.Sort((a, b) => b.Created.CompareTo(a.Created));
			Item[] entries = found.Skip((Math.Max(page, 1) - 1) * 50).Take(50).Select(record => new Item(record)).ToArray();
			return Task.FromResult<ResultPage?>(new ResultPage { ResultCount = entries.Length, TotalCount = found.Count, Entries = entries });
		}
	}
}
