using System.Collections.Generic;
using FMOD.Studio;
using FMODUnity;
using RoyTheunissen.FMODSyntax;
using UnityEngine;

/// <summary>
/// Plays sound events by name, at an object or as menu sounds that can be paused and resumed.
/// </summary>
public class AudioManager : MonoBehaviour
{
	public static AudioManager instance;

	public static Dictionary<string, FmodAudioPlayback> menuSounds = new Dictionary<string, FmodAudioPlayback>();

	public void Awake()
	{
		instance = this;
	}

	/// <summary>
	/// Plays the event once at the object's position.
	/// </summary>
	public void Play(string soundName, GameObject at)
	{
		EventInstance sound = RuntimeManager.CreateInstance("event:/" + soundName);
		sound.set3DAttributes(RuntimeUtils.To3DAttributes(at.transform));
		sound.start();
		sound.release();
	}

	/// <summary>
	/// Resumes (play true) or pauses a menu sound; the sound is made on first use.
	/// </summary>
	public static void k16_PauseMenuSounds(string soundName, bool play, STOP_MODE stopMode)
	{
		if (!menuSounds.TryGetValue(soundName, out FmodAudioPlayback sound))
		{
			sound = new FmodAudioPlayback("event:/" + soundName);
			menuSounds[soundName] = sound;
		}
		if (play)
		{
			sound.FMODUnityStylePlay();
		}
		else
		{
			sound.FMODUnityStyleStop();
		}
	}
}
