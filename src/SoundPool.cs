/*
 * Plays random clips through a rotating set of AudioSources, with an optional minimum interval
 * between unforced plays. Update advances the timer, PlayRandom sets clip, volume and pitch, and
 * FishSoundFromPool resets the pitch once the source stops.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;

public class SoundPool : MonoBehaviour
{
	[Header("Pool")]
	public List<AudioClip> clips;

	public int clipMultiplier;

	public List<AudioSource> sources;

	public AudioSource playThis;

	public List<AudioSource> forcedSources;

	public int forcedSourcesIndex;

	[Header("Source Settings")]
	public float baseVolume;

	public float pitchVariation;

	public float randomPitch;

	[Header("Timer")]
	public float waitTime;

	public float timer;

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Awake()
	{
		// Appends copies of the last clip so it is drawn more often; clips [A, B] with
		// clipMultiplier 3 become [A, B, B, B], giving B three chances in four.
		for (int i = 1; i < clipMultiplier; i++)
		{
			clips.Add(clips[^1]);
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Update()
	{
		// The interval clock pauses while the UI music volume is 0.5 or lower.
		if (AllowPlay())
		{
			timer += Time.deltaTime;
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public bool AllowPlay()
	{
		return Global.reference.uiMusic.volume > 0.5f;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void PlayRandom(float volume, bool forcePlay)
	{
		if (forcePlay)
		{
			// Forced plays ignore the timer and cycle through forcedSources round robin.
			playThis = forcedSources[forcedSourcesIndex];
			forcedSourcesIndex++;
			if (forcedSourcesIndex >= forcedSources.Count)
			{
				forcedSourcesIndex = 0;
			}
			playThis.clip = clips[UnityEngine.Random.Range(0, clips.Count)];
			playThis.volume = baseVolume * volume;
			playThis.pitch = 1f;
			// The range is centred on 1 - randomPitch with half-width pitchVariation; values of
			// 0.1 and 0.05 give 0.85 to 1.05.
			playThis.pitch = UnityEngine.Random.Range(1f - pitchVariation - randomPitch, 1f + pitchVariation - randomPitch);
			StartCoroutine(FishSoundFromPool(playThis));
		}
		else if (waitTime < 0f || (waitTime >= 0f && timer >= waitTime))
		{
			if (waitTime >= 0f)
			{
				// Resetting drops any overshoot, so plays are never closer than waitTime.
				timer = 0f;
			}
			// Moving the last source to the front cycles through every source before any is
			// reused.
			playThis = sources[sources.Count - 1];
			sources.RemoveAt(sources.Count - 1);
			sources.Insert(0, playThis);
			playThis.clip = clips[UnityEngine.Random.Range(0, clips.Count)];
			playThis.volume = baseVolume * volume;
			playThis.pitch = 1f;
			playThis.pitch = UnityEngine.Random.Range(1f - pitchVariation - randomPitch, 1f + pitchVariation - randomPitch);
			StartCoroutine(FishSoundFromPool(playThis));
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public IEnumerator FishSoundFromPool(AudioSource src)
	{
		src.Play();
		while (src.isPlaying)
		{
			yield return null;
		}
		src.pitch = 1f;
	}
}
