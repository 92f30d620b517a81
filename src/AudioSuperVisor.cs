/*
 * Turns a listener distance into a volume and plays one-shot sounds from several SoundPool
 * components at that volume. Each Do method passes the distance through DetermineVolume and calls
 * one pool's PlayRandom without forcing, so that pool's own timer still decides whether the sound
 * plays.
 */
using System.Runtime.CompilerServices;
using UnityEngine;

public class AudioSuperVisor : MonoBehaviour
{
	[Header("Music")]
	public MusicPlayer music;

	[MethodImpl(MethodImplOptions.NoInlining)]
	public float DetermineVolume(float distance)
	{
		float curveInput = 0f;
		// Outside the range the curve is skipped: beyond maxDistance is silent, and nearer than
		// minDistance is full volume.
		if (distance > maxDistance)
		{
			return 0f;
		}
		if (distance < minDistance)
		{
			return 1f;
		}
		// Maps the distance to 0 at maxDistance and 1 at minDistance before evaluating the curve;
		// with min 2 and max 10, a distance of 6 gives (10 - 6) / 8 = 0.5.
		float range = maxDistance - minDistance;
		float distanceBelowMax = maxDistance - distance;
		curveInput = distanceBelowMax / range;
		return falloffCurve.Evaluate(curveInput);
	}

	[Header("Pools")]
	public SoundPool hitPool;

	public SoundPool collisionPool;

	public SoundPool blarghPool;

	public SoundPool bandPool;

	public SoundPool scheetPool;

	public SoundPool wilhelmPool;

	public SoundPool cameraFlash;

	public SoundPool pressAnyKey;

	[Header("Audio Falloff")]
	public float minDistance;

	public float maxDistance;

	public AnimationCurve falloffCurve;

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void DoCameraFlash(float distance)
	{
		// There is no 0.1 cutoff here, so even a very faint result reaches the pool.
		cameraFlash.PlayRandom(DetermineVolume(distance), forcePlay: false);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void DoWilhelm(float distance)
	{
		float value = DetermineVolume(distance);
		// Volumes of 0.1 or less are dropped instead of being played almost silently.
		if (value > 0.1f)
		{
			wilhelmPool.PlayRandom(value, forcePlay: false);
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void DoScheet(float distance)
	{
		float gravity = 1f;
		float volume = DetermineVolume(distance);
		if (volume > 0.1f)
		{
			if (Global.reference.levelSettings)
			{
				gravity = Global.reference.levelSettings.gravity;
			}
			// pitchVariation is kept on the pool itself, so each call rewrites it from the current
			// level gravity before playing; without level settings the spread is 0.1.
			scheetPool.pitchVariation = 0.1f * gravity;
			scheetPool.PlayRandom(volume, forcePlay: false);
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void DoBand(float distance)
	{
		float value = DetermineVolume(distance);
		if (value > 0.1f)
		{
			bandPool.PlayRandom(value, forcePlay: false);
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void DoHit(float distance)
	{
		float value = DetermineVolume(distance);
		if (value > 0.1f)
		{
			hitPool.PlayRandom(value, forcePlay: false);
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void DoCollision(float distance)
	{
		float value = DetermineVolume(distance);
		if (value > 0.1f)
		{
			collisionPool.PlayRandom(value, forcePlay: false);
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void DoBlargh(float distance)
	{
		float value = DetermineVolume(distance);
		if (value > 0.1f)
		{
			blarghPool.PlayRandom(value, forcePlay: false);
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void DoPressAnyKey()
	{
		// Plays at full volume, with no distance falloff.
		pressAnyKey.PlayRandom(1f, forcePlay: false);
	}
}
