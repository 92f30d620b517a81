// Stand-in for Facepunch.Steamworks' SteamUser and AuthTicket: tickets are the 8 little-endian bytes of the user id.
using System;
using System.Threading.Tasks;

namespace Steamworks
{
	public static class SteamUser
	{
		static byte[] Ticket() => BitConverter.GetBytes(SteamClient.SteamId.Value);

		public static Task<byte[]> RequestEncryptedAppTicketAsync(byte[] dataToInclude = null) => Task.FromResult(Ticket());
	}

	public class AuthTicket : IDisposable
	{
		public byte[] Data;

		public void Cancel() => Data = null;

		public void Dispose() => Cancel();
	}
}
