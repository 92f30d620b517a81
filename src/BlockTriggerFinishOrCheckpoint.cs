using System.Collections.Generic;
using UnityEngine;

[RequireComponent(typeof(MeshCollider))]
public class BlockTriggerFinishOrCheckpoint : MonoBehaviour
{
	public BlockProperties properties;

	public GameMaster master;

	[Header("Checkpoint / Finish")]
	public bool isFinish;
	/// <summary>
	/// Only one accuracy mode may be enabled at a time.
	/// </summary>
	[Header("Accuracy Calculations, Can't Be Both")]
	public bool usePlaneAccuracy;
	public Vector3 planeNormal;
	public bool useShapeAccuracy;
	[Header("Glow Checkpoint Stuff")]
	public List<int> peopleWhoTriggeredThis;
	public MeshCollider thisMesh;
	public void Awake()
	{
		// Searches from the hierarchy root, so the block must sit under an object containing a
		// GameMaster.
		master = transform.root.GetComponentInChildren<GameMaster>();
	}

	public void OnTriggerEnter(Collider other)
	{
		// Inactive colliders are ignored; a player's car reports each contact to its player, whose
		// master counts each checkpoint once and the finish after them.
		if (other.gameObject.activeInHierarchy)
        {
			TriggerNewPerson(other.GetInstanceID());
			ReadyToReset player = other.GetComponentInParent<ReadyToReset>();
			if (player != null)
			{
				Transform car = player.transform;
				player.HeyYouHitATrigger(isFinish, gameObject, 0f, transform.position, planeNormal, car.position, car.eulerAngles, car.position, "", player.cc.kmh);
			}
        }
	}

	public void TriggerNewPerson(int instanceID)
	{
		// Fetched lazily in case the reference was never assigned; RequireComponent guarantees one
		// exists.
		if (!thisMesh)
		{
			thisMesh = GetComponent<MeshCollider>();
		}
		// Linear scan; a repeat entry returns early so each collider counts once.
		for (int i = 0; i < peopleWhoTriggeredThis.Count; i++)
		{
			if (peopleWhoTriggeredThis[i] == instanceID)
			{
				return;
			}
		}
		peopleWhoTriggeredThis.Add(instanceID);
	}

	/// <summary>
	/// A contact simulated for a player's car: it counts like a real one, and a first contact is
	/// reported to the player with no time offset.
	/// </summary>
	public void FakeTriggered(int instanceID, ReadyToReset readyToReset)
	{
		if (peopleWhoTriggeredThis.Contains(instanceID))
		{
			return;
		}
		TriggerNewPerson(instanceID);
		Transform car = readyToReset.transform;
		readyToReset.HeyYouHitATrigger(isFinish, gameObject, 0f, transform.position, planeNormal, car.position, car.eulerAngles, car.position, "", readyToReset.cc.kmh);
	}
}
