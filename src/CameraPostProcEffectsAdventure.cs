using UnityEngine;

/// <summary>
/// Marks the post-processing effects of the adventure map's camera; buildings hide its parent
/// while they are open.
/// </summary>
public class CameraPostProcEffectsAdventure : MonoBehaviour
{
}
