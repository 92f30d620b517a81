// Stand-in for Facepunch.Steamworks' Ugc.Query: filters and sorts the items of the local workshop folder, 50 to a page.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Steamworks.Ugc
{
	public struct Query
	{
		List<string> tags;
		bool anyTag;
		Dictionary<string, string> keyValueTags;
		ulong? publisher;
		bool subscribed;
		string searchText;
		bool longDescription;
		Comparison<ItemRecord> order;

		public static Query All => new Query();

		public static Query Items => new Query();

		public static Query ItemsReadyToUse => new Query();

		public Query WithTag(string tag)
		{
			(tags ??= new List<string>()).Add(tag);
			return this;
		}

		public Query MatchAnyTag()
		{
			anyTag = true;
			return this;
		}

		public Query AddRequiredKeyValueTag(string key, string value)
		{
			(keyValueTags ??= new Dictionary<string, string>())[key] = value;
			return this;
		}

		public Query WithKeyValueTag(bool b) => this;

		public Query WithLongDescription(bool b)
		{
			longDescription = b;
			return this;
		}

		public Query WhereUserPublished(SteamId user = default)
		{
			publisher = user.Value == 0 ? SteamClient.SteamId.Value : user.Value;
			return this;
		}

		public Query WhereUserSubscribed(SteamId user = default)
		{
			subscribed = true;
			return this;
		}

		public Query WhereSearchText(string text)
		{
			searchText = text;
			return this;
		}

		public Query RankedByVote() => OrderBy((a, b) => b.Score.CompareTo(a.Score));

		public Query RankedByPublicationDate() => OrderBy((a, b) => b.Created.CompareTo(a.Created));

		public Query SortByCreationDate() => OrderBy((a, b) => b.Created.CompareTo(a.Created));

		public Query SortByUpdateDate() => OrderBy((a, b) => b.Updated.CompareTo(a.Updated));

		public Query SortByTitleAsc() => OrderBy((a, b) => string.Compare(a.Title, b.Title, StringComparison.OrdinalIgnoreCase));

		Query OrderBy(Comparison<ItemRecord> comparison)
		{
			order = comparison;
			return this;
		}

		bool Matches(ItemRecord item)
		{
			var itemTags = new HashSet<string>(item.Tags ?? new string[0], StringComparer.OrdinalIgnoreCase);
			return (tags == null || (anyTag ? tags.Any(itemTags.Contains) : tags.All(itemTags.Contains)))
				&& (keyValueTags == null || keyValueTags.All(pair => item.KeyValueTags != null && item.KeyValueTags.TryGetValue(pair.Key, out string value) && value == pair.Value))
				&& (publisher == null || item.Owner == publisher)
				&& (!subscribed || StandInStore.State.Subscribed.Contains(item.Id))
				&& (string.IsNullOrEmpty(searchText) || (item.Title ?? "").Contains(searchText, StringComparison.OrdinalIgnoreCase) || (item.Description ?? "").Contains(searchText, StringComparison.OrdinalIgnoreCase));
		}

		public Task<ResultPage?> GetPageAsync(int page)
		{
			Query query = this;
			List<ItemRecord> found = SteamUGC.ReadAll().Where(query.Matches).ToList();
			found.Sort(order ?? ((a, b) => b.Created.CompareTo(a.Created)));
			Item[] entries = found.Skip((Math.Max(page, 1) - 1) * 50).Take(50).Select(record => new Item(record, query.longDescription)).ToArray();
			return Task.FromResult<ResultPage?>(new ResultPage { ResultCount = entries.Length, TotalCount = found.Count, Entries = entries });
		}
	}
}
