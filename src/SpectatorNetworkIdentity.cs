using UnityEngine;

/// <summary>
/// Marks the object whose network identity the spectator camera uses.
/// </summary>
public class SpectatorNetworkIdentity : MonoBehaviour
{
}
