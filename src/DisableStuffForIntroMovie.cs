/*
 * In the editor only, waits one second after Start and then deactivates the scene objects named
 * UISounds, ParticleLandingSparks and ParticleLODCulling, skipping any that cannot be found.
 */
using System.Collections;
using UnityEngine;

public class DisableStuffForIntroMovie : MonoBehaviour
{
	public void Start()
	{
		if (Application.isEditor)
		{
			StartCoroutine(AnimateStartGame());
		}
	}

	public IEnumerator AnimateStartGame()
	{
		yield return new WaitForSeconds(1f);
		// GameObject.Find only returns active objects, so one that is already inactive is skipped
		// here.
		GameObject uISounds = GameObject.Find("UISounds");
		if (uISounds != null)
		{
			uISounds.SetActive(false);
		}
		GameObject particleLandingSparks = GameObject.Find("ParticleLandingSparks");
		if (particleLandingSparks != null)
		{
			particleLandingSparks.SetActive(false);
		}
		GameObject particleLODCulling = GameObject.Find("ParticleLODCulling");
		if (particleLODCulling != null)
		{
			particleLODCulling.SetActive(false);
		}
		yield break;
	}
}
