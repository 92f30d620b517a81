/*
 * Asset describing one sound: its clip, the mixer group it plays through, whether it loops, and a
 * base volume that defaults to 1.
 */
using UnityEngine.Audio;
using UnityEngine;

[CreateAssetMenu(fileName = "Audio Item", menuName = "ScriptableObjects/Audio Item", order = 1)]
public class AudioItemScriptableObject : ScriptableObject
{
    public AudioMixerGroup MixerGroup;

    public AudioClip Clip;

    public bool Loop = false;
    public float BaseVolume = 1f;
}
