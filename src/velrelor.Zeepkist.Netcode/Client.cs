using Lidgren.Network;
using ZeepkistClient;
using ZeepkistNetworking;

namespace velrelor.Zeepkist.Netcode
{
	/// <summary>
	/// Client-side hooks of the netcode: the callback registered right after connecting, and the
	/// upload of the local player's result.
	/// </summary>
	public static class Client
	{
		/// <summary>
		/// Right after connecting the phase is not known yet, so the server's port tells master
		/// from game server.
		/// </summary>
		public static void Callback(NetIncomingMessage message)
		{
			NetworkManager.Receive(message, message.SenderConnection.RemoteEndPoint.Port == NetworkManager.Port);
		}

		/// <summary>
		/// Sends the local player's result for the lobby's current level.
		/// </summary>
		public static void CallPatch2()
		{
			ZeepkistNetworkPlayer player = ZeepkistNetwork.LocalPlayer;
			if (player.ResultExist(LevelData.LevelDataArray.LevelUID, out int index))
				NetworkClientSender.SendResult(ZeepkistNetwork.NetworkClient, player, player.Results[index]);
		}
	}
}
