// Stand-in for Facepunch.Steamworks' Ugc.Editor: publishing writes the item (new id, or the edited one) into the local workshop folder.
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using Steamworks.Data;

namespace Steamworks.Ugc
{
	public struct Editor
	{
		ulong? fileId;
		string title;
		string description;
		string previewFile;
		string visibility;
		DirectoryInfo content;
		List<string> tags;
		Dictionary<string, string> keyValueTags;

		public Editor(PublishedFileId fileId) : this()
		{
			this.fileId = fileId.Value;
		}

		public static Editor NewCommunityFile => new Editor();

		public Editor WithTitle(string t)
		{
			title = t;
			return this;
		}

		public Editor WithDescription(string t)
		{
			description = t;
			return this;
		}

		public Editor WithPreviewFile(string t)
		{
			previewFile = t;
			return this;
		}

		public Editor WithContent(DirectoryInfo t)
		{
			content = t;
			return this;
		}

		public Editor WithContent(string folderName) => WithContent(new DirectoryInfo(folderName));

		public Editor WithTag(string tag)
		{
			(tags ??= new List<string>()).Add(tag);
			return this;
		}

		public Editor AddKeyValueTag(string key, string value)
		{
			(keyValueTags ??= new Dictionary<string, string>())[key] = value;
			return this;
		}

		public Editor WithPublicVisibility() => WithVisibility("Public");

		public Editor WithPrivateVisibility() => WithVisibility("Private");

		Editor WithVisibility(string v)
		{
			visibility = v;
			return this;
		}

		public Task<PublishResult> SubmitAsync(IProgress<float> progress = null)
		{
			DateTime now = DateTime.UtcNow;
			ItemRecord record = fileId == null ? new ItemRecord { Id = SteamUGC.NewId(), Owner = SteamClient.SteamId.Value, Created = now } : SteamUGC.Read(fileId.Value);
			if (record == null || (content != null && !content.Exists) || (previewFile != null && !File.Exists(previewFile)))
				return Task.FromResult(new PublishResult { Result = Result.FileNotFound });
			record.Title = title ?? record.Title;
			record.Description = description ?? record.Description;
			record.Visibility = visibility ?? record.Visibility;
			if (tags != null)
				record.Tags = tags.ToArray();
			if (keyValueTags != null)
				foreach (var pair in keyValueTags)
					record.KeyValueTags[pair.Key] = pair.Value;
			record.Updated = now;
			string folder = SteamUGC.ItemFolder(record.Id);
			Directory.CreateDirectory(folder);
			if (content != null)
			{
				if (Directory.Exists(Path.Combine(folder, "content")))
					Directory.Delete(Path.Combine(folder, "content"), true);
				SteamUGC.CopyFolder(content.FullName, Path.Combine(folder, "content"));
			}
			if (previewFile != null)
			{
				record.Preview = "preview" + Path.GetExtension(previewFile);
				File.Copy(previewFile, Path.Combine(folder, record.Preview), true);
			}
			SteamUGC.Write(record);
			progress?.Report(1f);
			return Task.FromResult(new PublishResult { Result = Result.OK, FileId = record.Id });
		}
	}
}
