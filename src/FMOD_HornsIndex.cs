using UnityEngine;

/// <summary>
/// The horn sounds: per horn type, its event paths. A held horn uses its first two events (start
/// and howl); a one-shot horn uses the event of its tone.
/// </summary>
public class FMOD_HornsIndex : MonoBehaviour
{
	public enum HornType
	{
		default1
	}

	public static string[][] stringArraysPerHorn =
	{
		new[] { "event:/Horns/default1", "event:/Horns/default1_howl" }
	};
}
