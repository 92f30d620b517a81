/*
 * Stores a fullscreen flag and a saved screen Resolution, with no behavior here.
 */
using UnityEngine;
using UnityEngine.UI;

public class FullscreenManager : MonoBehaviour
{
	public bool currentlyFullscreen;

	public Resolution originalResolution;
}
