using System.Collections.Generic;
using UnityEngine;

[RequireComponent(typeof(MeshCollider))]
public class BlockTriggerKillZeepkist : MonoBehaviour
{
	public BlockProperties properties;

	public GameMaster master;

	[Header("Glow Checkpoint Stuff")]
	public List<int> peopleWhoTriggeredThis;

	public void OnTriggerEnter(Collider other)
	{
		// A player's car that enters is killed by the block: its soapbox breaks and it drives no more.
		if (other.gameObject.activeInHierarchy)
		{
			TriggerNewPerson(other.GetInstanceID());
			ReadyToReset player = other.GetComponentInParent<ReadyToReset>();
			if (player != null && !player.cc.dead)
			{
				player.KillByKillBlock();
				player.cc.damageCarScript.BlowUp();
			}
		}
	}

	/// <summary>
	/// Duplicates return early, so the list never holds an ID twice.
	/// </summary>
	public void TriggerNewPerson(int instanceID)
	{
		for (int i = 0; i < peopleWhoTriggeredThis.Count; i++)
		{
			if (peopleWhoTriggeredThis[i] == instanceID)
			{
				return;
			}
		}
		peopleWhoTriggeredThis.Add(instanceID);
	}
}
