/*
 * Holds a single paused flag and declares nothing else.
 */
using UnityEngine;

public class PauzeTime : MonoBehaviour
{
	public bool paused;
}
