using UnityEngine;

/// <summary>
/// Keeps the music volume: dampening sets a target that the volume follows each frame, matching
/// sets it at once, and yeeting silences the music.
/// </summary>
public class ReconnectMusicController : MonoBehaviour
{
	public float volume = 1f;
	public float targetVolume = 1f;
	public bool musicStopped;

	public void Update()
	{
		volume = Mathf.Clamp(targetVolume, volume - Time.unscaledDeltaTime, volume + Time.unscaledDeltaTime);
	}

	public void DampenMusic(float newVolume)
	{
		targetVolume = newVolume;
	}

	public void InsantaneouslyMatchVolumes()
	{
		volume = targetVolume;
	}

	public void YeetMusic()
	{
		musicStopped = true;
		targetVolume = 0f;
		volume = 0f;
	}
}
