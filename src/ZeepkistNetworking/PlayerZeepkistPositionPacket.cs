using UnityEngine;

namespace ZeepkistNetworking
{
	/// <summary>
	/// A player's soapbox position at a client time.
	/// </summary>
	public class PlayerZeepkistPositionPacket
	{
		public uint Id;
		public Vector3 Position;
		public Quaternion Rotation;
		public bool IsGrounded;
		public double Time;
	}
}
