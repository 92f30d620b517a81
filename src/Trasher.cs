using UnityEngine;

public class Trasher : MonoBehaviour
{
	public void OnTriggerEnter(Collider other)
	{
	}

	public ParticleSystem poofParticles;

	/// <summary>
	/// Optional, so this field may stay unassigned in scenes.
	/// </summary>
	[Header("Optional")]
	public BlockEdit_GenericToggle doParticlesScript;
}
