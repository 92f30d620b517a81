/*
 * Plays a random clip on a random pooled AudioSource with jittered volume and pitch, at most once
 * per waitTime unless forced. A coroutine can return a source to the pool after it stops.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SoundPool2 : MonoBehaviour {
    public void Awake() {
        // Awake empties both lists, so inspector entries are dropped; sources and clips must be
        // added afterwards, or PlayRandom will index an empty list.
        this.clips.Clear();
        this.sources.Clear();
    }

    public void Update() {
        this.timer += Time.deltaTime;
    }

    public bool AllowPlay() {
        return this.timer > this.waitTime;
    }

    public void PlayRandom(float volume, bool forcePlay) {
        if (this.AllowPlay() || forcePlay) {
            this.timer = 0f;
            this.playThis = this.sources[UnityEngine.Random.Range(0, this.sources.Count)];
            this.playThis.clip = this.clips[UnityEngine.Random.Range(0, this.clips.Count)];
            // Volume ranges over baseVolume ± baseVolume × randomPitch, multiplied by volume; a
            // base of 0.8 and a randomPitch of 0.25 give 0.6 to 1.0 times volume.
            this.playThis.volume = UnityEngine.Random.Range(this.baseVolume - this.baseVolume * this.randomPitch, this.baseVolume + this.baseVolume * this.randomPitch) * volume;
            this.playThis.pitch = UnityEngine.Random.Range(1f - this.pitchVariation, 1f + this.pitchVariation);
            this.playThis.Play();
        }
    }

    /// <summary>
    /// Run this with StartCoroutine: it waits a frame at a time until src stops, then appends src
    /// to sources, even if it is already there.
    /// </summary>
    public IEnumerator FishSoundFromPool(AudioSource src) {
        while (src.isPlaying) {
            yield return null;
        }
        this.sources.Add(src);
        yield break;
    }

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
}
