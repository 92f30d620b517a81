using FMODUnity;
using UnityEngine;

public class SetupModelHat : MonoBehaviour
{
	public Transform hatParent;

	public HatValues theHat;

	public void Awake()
	{
	}

	public void Start()
	{
		// Any hat parent not at unit scale is moved to layer 12, the same layer player 1 uses.
		if (this.hatParent.GetComponent<Transform>().localScale != new Vector3(1f, 1f, 1f))
		{
			int layer = 12;
			this.SetLayerRecursively(this.hatParent.gameObject, layer);
		}
	}

	public void SetLayerRecursively(GameObject obj, int layer)
	{
		obj.layer = layer;
		foreach (object obj2 in obj.transform)
		{
			Transform transform = (Transform)obj2;
			if (transform.gameObject.activeInHierarchy)
			{
				this.SetLayerRecursively(transform.gameObject, layer);
			}
		}
	}

	/// <summary>
	/// Only stores the hat and does not rebuild any model.
	/// </summary>
	public void DoHatSetup(HatValues newHat)
	{
		this.theHat = newHat;
	}
}
