using UnityEngine;

public class Trasher : MonoBehaviour
{
	/// <summary>
	/// A soapbox that enters is wrecked; any other body that enters is thrown away. Either goes up in
	/// a poof, unless the block's toggle is off.
	/// </summary>
	public void OnTriggerEnter(Collider other)
	{
		New_ControlCar cc = other.GetComponentInParent<New_ControlCar>();
		Rigidbody body = other.GetComponentInParent<Rigidbody>();
		if (cc != null)
		{
			if (cc.dead)
			{
				return;
			}
			cc.damageCarScript.BlowUp();
		}
		else if (body != null)
		{
			body.gameObject.SetActive(false);
		}
		else
		{
			return;
		}
		if (doParticlesScript == null || doParticlesScript.isOn)
		{
			poofParticles.transform.position = other.transform.position;
			poofParticles.Play();
		}
	}

	public ParticleSystem poofParticles;

	/// <summary>
	/// Optional, so this field may stay unassigned in scenes.
	/// </summary>
	[Header("Optional")]
	public BlockEdit_GenericToggle doParticlesScript;
}
