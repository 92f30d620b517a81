/*
 * Plays the block's note each time an active collider enters this trigger, first recording that
 * collider's instance ID.
 */
using System.Collections.Generic;
using UnityEngine;

[RequireComponent(typeof(MeshCollider))]
public class BlockTriggerMusicNote : MonoBehaviour
{
	public BlockEdit_NoteBlock noteBlock;
	public BlockProperties properties;

	public GameMaster master;

	[Header("Glow Checkpoint Stuff")]
	public List<int> peopleWhoTriggeredThis;

	public float timer;

	public void OnTriggerEnter(Collider other)
	{
		// Whatever enters plays the block's note.
		if (other.gameObject.activeInHierarchy)
		{
			TriggerNewPerson(other.GetInstanceID());
			noteBlock.TriggerNote();
		}
	}

	public void TriggerNewPerson(int instanceID)
	{
		// The linear scan keeps the list free of duplicates. A re-entering collider still plays
		// the note but is recorded only once.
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
