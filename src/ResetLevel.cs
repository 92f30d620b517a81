/*
 * While L and F5 are held and both ReadyToReset players report ready, fades the screen out with a
 * sound and fades it back in a second later; spectating or a missing player blocks this.
 */
using System.Collections;
using UnityEngine;

public class ResetLevel : MonoBehaviour
{
	public ReadyToReset P1;
	public ReadyToReset P2;

	public void Update()
	{
		if (Input.GetKey(KeyCode.L) && Input.GetKey(KeyCode.F5))
		{
			if ((GameMaster.Instance && GameMaster.Instance.IsSpectating()) || P1 == null || P2 == null)
			{
				return;
			}
			if (P1.IsReady() && P2.IsReady())
			{
				GameMaster.Instance.ToggleFadeOut(true);
				var sound = FMODUnity.RuntimeManager.CreateInstance("event:/LevelEditor/FadeOutToBlack");
				sound.set3DAttributes(FMODUnity.RuntimeUtils.To3DAttributes(transform));
				sound.start();
				// Once released after start, the FMOD instance still plays to its end and is freed
				// when it stops.
				sound.release();
				StartCoroutine("DoTheReset");
			}
		}
	}

	public IEnumerator DoTheReset()
	{
		yield return new WaitForSeconds(1f);
		GameMaster.Instance.ToggleFadeOut(false);
		yield break;
	}
}
