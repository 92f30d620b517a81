using UnityEngine;

/// <summary>
/// The music source of a level's audio.
/// </summary>
public class MusicPlayer : MonoBehaviour
{
}
