// Stand-in for Facepunch.Steamworks' PublishedFileId: a workshop item's id.
namespace Steamworks.Data
{
	public struct PublishedFileId
	{
		public ulong Value;

		public static implicit operator PublishedFileId(ulong value) => new PublishedFileId { Value = value };

		public static implicit operator ulong(PublishedFileId value) => value.Value;

		public override string ToString() => Value.ToString();
	}
}
