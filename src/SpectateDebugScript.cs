using UnityEngine;

/// <summary>
/// Debug view of the ghost a spectator follows.
/// </summary>
public class SpectateDebugScript : MonoBehaviour
{
}
