using UnityEngine;

namespace Multiplayer
{
	/// <summary>
	/// Shows the force and angle of the soapbox's collisions while debugging.
	/// </summary>
	public class DebugCollisionForce : MonoBehaviour
	{
	}
}
