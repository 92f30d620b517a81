/*
 * Hands cosmetic spawning to its GameMaster: Restart sets the count and an optional override list,
 * and Spawn runs 0.2 seconds later to configure and start spawning. The component removes itself
 * when there is no master or when runCosmetics is off.
 */
using System.Collections.Generic;
using UnityEngine;
using Object = UnityEngine.Object;

public class SpawnCosmetics : BlockEdit
{
	public Transform catPrefab;

	public GameMaster master;

	public int amountToSpawn;

	public bool overrideDefaultProgramming;

	public List<GameObject> overrideObjectsToSpawn;

	public override void LoadProperties()
	{
	}

	public void Restart()
	{
		if (master == null)
		{
			Object.Destroy(this);
		}
		else if (master.runCosmetics)
		{
			if (overrideDefaultProgramming)
			{
				master.isCosmeticsConfigured = false;
				master.objectsToCreateOverride = overrideObjectsToSpawn;
			}
			master.cosmeticObjectsToSpawn = amountToSpawn;
			Invoke("Spawn", 0.2f);
		}
		else
		{
			Object.Destroy(this);
		}
	}

	public void Spawn()
	{
		if (master == null)
		{
			Object.Destroy(this);
		}
		else
		{
			master.ConfigureCosmetics();
			master.StartSpawning();
		}
	}
}
