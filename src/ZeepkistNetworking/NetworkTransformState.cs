using UnityEngine;

namespace ZeepkistNetworking
{
	/// <summary>
	/// A soapbox transform as sent over the network.
	/// </summary>
	public class NetworkTransformState
	{
		public Vector3 Position;
		public Quaternion Rotation;
	}
}
