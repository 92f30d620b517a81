using UnityEngine;

/// <summary>
/// A level's script that reacts to the outcome of the last race.
/// </summary>
public class LevelScript : MonoBehaviour
{
	public bool WinLastGame;
}
