// Stand-in for Facepunch.Steamworks' Ugc.PublishResult: what Editor.SubmitAsync answers.
using Steamworks.Data;

namespace Steamworks.Ugc
{
	public struct PublishResult
	{
		public Result Result;
		public PublishedFileId FileId;

		public bool Success => Result == Result.OK;
	}
}
