using UnityEngine;

/// <summary>
/// The audio system's object in the persistent manager scene.
/// </summary>
public class FMOD_Manager : MonoBehaviour
{
}
