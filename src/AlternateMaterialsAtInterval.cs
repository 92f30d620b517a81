/*
 * Alternates a MeshRenderer's shared materials between materials1 and materials2 every interval
 * seconds. It starts on materials1, and because the timer begins at 80 percent of the interval,
 * the first swap comes after only a fifth of it.
 */
using System.Collections.Generic;
using UnityEngine;

public class AlternateMaterialsAtInterval : MonoBehaviour
{
	public float interval;

	public List<Material> materials1;

	public List<Material> materials2;

	public MeshRenderer rend;

	public float ticker;

	public bool is1;

	public void Start()
	{
		ticker = interval * 0.8f;
		rend.sharedMaterials = materials1.ToArray();
	}

	public void Update()
	{
		ticker += Time.deltaTime;
		if (ticker >= interval)
		{
			ticker = 0f;
			if (is1)
			{
				rend.sharedMaterials = materials2.ToArray();
			}
			else
			{
				rend.sharedMaterials = materials1.ToArray();
			}
			is1 = !is1;
		}
	}
}
