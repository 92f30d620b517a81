// Stand-in for Facepunch.Steamworks' Image (RGBA pixels of an avatar or icon); the stand-in hands out none.
namespace Steamworks.Data
{
	public struct Image
	{
		public uint Width;
		public uint Height;
		public byte[] Data;
	}
}
