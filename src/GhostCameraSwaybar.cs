using UnityEngine;

/// <summary>
/// The swaybar camera mount of a networked ghost.
/// </summary>
public class GhostCameraSwaybar : MonoBehaviour
{
}
