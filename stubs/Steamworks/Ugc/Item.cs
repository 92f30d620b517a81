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

		internal Item(ItemRecord record)
		{
			this.record = record;
		}

		public PublishedFileId Id => record.Id;

		public string Title => record.Title;

		public Friend Owner => new Friend(record.Owner);

		public string PreviewImageUrl => record.Preview == null ? null : new Uri(Path.Combine(SteamUGC.ItemFolder(record.Id), record.Preview)).AbsoluteUri;

		public bool IsSubscribed => StandInStore.State.Subscribed.Contains(record.Id);

		public bool IsInstalled => StandInStore.State.Installed.ContainsKey(record.Id) && System.IO.Directory.Exists(SteamUGC.InstallFolder(record.Id));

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

		/// <summary>
		/// The delay and token are ignored and progress is reported once, at 1, after copying;
		/// Facepunch.Steamworks reports it as the download goes.
		/// </summary>
		public Task<bool> DownloadAsync(Action<float> progress = null, int milisecondsUpdateDelay = 60, CancellationToken ct = default)
		{
			bool done = SteamUGC.Install(record.Id);
			progress?.Invoke(1f);
			return Task.FromResult(done);
		}
	}
}
