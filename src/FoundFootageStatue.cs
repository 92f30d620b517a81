/*
 * Sets a globe's material from the static Override.perma_secret value, and changes that value when
 * a player touches the statue within certain race times. Update polls the static every frame. It
 * reapplies materials only when the value differs from prevOverride, which UpdateGlobe refreshes
 * each time it runs.
 */
using UnityEngine;

public class FoundFootageStatue : MonoBehaviour
{
	public Material secretActivatedMaterialGood;

	public Material secretActivatedMaterialBad;

	public Material secretInactiveMaterial;

	public MeshRenderer globe;

	public int prevOverride;

	public void Start()
	{
		UpdateGlobe();
	}

	public void Update()
	{
		if (Override.perma_secret != prevOverride)
		{
			UpdateGlobe();
		}
	}

	public void UpdateGlobe()
	{
		prevOverride = Override.perma_secret;
		// A value of 2 selects the good material, 3 the bad one, and any other value the inactive
		// one.
		switch (Override.perma_secret)
		{
		case 2:
			globe.material = secretActivatedMaterialGood;
			break;
		case 3:
			globe.material = secretActivatedMaterialBad;
			break;
		default:
			globe.material = secretInactiveMaterial;
			break;
		}
	}

	public void OnCollisionEnter(Collision collision)
	{
		GameObject gameObject = collision.collider.gameObject;
		if (!gameObject.GetComponentInParent<PlayerController>())
		{
			return;
		}
		float totalTime = gameObject.GetComponentInParent<PlayerController>().manager.GetComponentInChildren<TimerManager>().totalTime;
		// Times outside the three windows, such as 2.5 or 5.5 seconds, leave both the value and
		// the globe unchanged.
		if (totalTime >= 0f && totalTime <= 2f)
		{
			Override.perma_secret = 2;
			UpdateGlobe();
		}
		else if (totalTime >= 3f && totalTime <= 5f)
		{
			Override.perma_secret = 2;
			UpdateGlobe();
		}
		else if (totalTime >= 6f && totalTime <= 9f)
		{
			Override.perma_secret = 3;
			UpdateGlobe();
		}
	}
}
