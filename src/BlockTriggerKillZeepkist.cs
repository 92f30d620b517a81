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
		if (other.gameObject.activeInHierarchy)
		{
			TriggerNewPerson(other.GetInstanceID());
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
