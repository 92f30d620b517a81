// Stand-in for Facepunch.Steamworks' Ugc.Item: a workshop item read from the local workshop folder; installing copies its content.
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using Steamworks.Data;

namespace Steamworks.Ugc
{
	public struct Item
	{
		readonly ItemRecord record;
		readonly bool longDescription;

		internal Item(ItemRecord record, bool longDescription)
		{
			this.record = record;
			this.longDescription = longDescription;
		}

		public PublishedFileId Id => record.Id;

		public string Title => record.Title;

		public string Description => longDescription || record.Description == null || record.Description.Length <= 255 ? record.Description : record.Description.Substring(0, 255);

		public string[] Tags => record.Tags;

		public Dictionary<string, string> KeyValueTags => record.KeyValueTags;

		public Friend Owner => new Friend(record.Owner);

		public DateTime Created => record.Created;

		public DateTime Updated => record.Updated;

		public float Score => record.Score;

		public uint VotesUp => record.VotesUp;

		public uint VotesDown => record.VotesDown;

		public string PreviewImageUrl => record.Preview == null ? null : new Uri(Path.Combine(SteamUGC.ItemFolder(record.Id), record.Preview)).AbsoluteUri;

		public bool IsSubscribed => StandInStore.State.Subscribed.Contains(record.Id);

		public bool IsInstalled => StandInStore.State.Installed.ContainsKey(record.Id) && System.IO.Directory.Exists(SteamUGC.InstallFolder(record.Id));

		public bool IsDownloading => false;

		public bool NeedsUpdate => IsInstalled && StandInStore.State.Installed[record.Id] < record.Updated;

		public string Directory => IsInstalled ? SteamUGC.InstallFolder(record.Id) : null;

		public Task<bool> Subscribe()
		{
			bool done = SteamUGC.Install(record.Id);
			if (done && !IsSubscribed)
			{
				StandInStore.State.Subscribed.Add(record.Id);
				StandInStore.Save();
			}
			return Task.FromResult(done);
		}

		public Task<bool> Unsubscribe()
		{
			StandInStore.State.Subscribed.Remove(record.Id);
			SteamUGC.Uninstall(record.Id);
			StandInStore.Save();
			return Task.FromResult(true);
		}

		public Task<bool> DownloadAsync(Action<float> progress = null, int milisecondsUpdateDelay = 60, CancellationToken ct = default)
		{
			bool done = SteamUGC.Install(record.Id);
			progress?.Invoke(1f);
			return Task.FromResult(done);
		}
	}
}
