/*
 * Pairs a chat message's text with a network player and badge strings.
 */
using System.Collections.Generic;

namespace ZeepkistClient
{
	public class ZeepkistChatMessage
	{
		public ZeepkistNetworkPlayer Player;

		public string Message;

		public List<string> Badges;
	}
}
