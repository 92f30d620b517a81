/*
 * Keeps one hat model under hatParent for display. ApplyHat replaces the previous clone each time
 * it is called. DoHatSetup only records a reference and creates nothing. Start moves a rescaled
 * hat parent and its active children onto layer 12.
 */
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
		// Only a hat parent scaled to something other than 1 is moved to layer 12.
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
			// Inactive children and everything below them keep their layer.
			if (transform.gameObject.activeInHierarchy)
			{
				this.SetLayerRecursively(transform.gameObject, layer);
			}
		}
	}

	public void DoHatSetup(HatValues newHat)
	{
		this.theHat = newHat;
	}

	/// <summary>
	/// Replaces the hat model under hatParent with a clone of newHat. showLock shows the clone's
	/// lock; useDisplayOffset raises it by its displayOffset.
	/// </summary>
	public void ApplyHat(HatValues newHat, bool showLock, bool useDisplayOffset)
	{
		// Only a clone parented here is destroyed, so a hat recorded by DoHatSetup that lives
		// elsewhere is left intact.
		if (this.theHat != null && this.theHat.transform.parent == this.hatParent)
		{
			Destroy(this.theHat.gameObject);
		}
		this.theHat = null;
		if (newHat == null)
		{
			return;
		}
		this.theHat = Instantiate<HatValues>(newHat, this.hatParent);
		this.theHat.gameObject.SetActive(true);
		// With useDisplayOffset, the clone sits displayOffset units up on y instead of at the
		// anchor.
		this.theHat.transform.localPosition = useDisplayOffset ? new Vector3(0f, newHat.displayOffset, 0f) : Vector3.zero;
		this.theHat.transform.localRotation = Quaternion.identity;
		if (this.theHat.lockRenderer != null)
		{
			this.theHat.lockRenderer.enabled = showLock;
		}
	}
}
