/*
 * On Start, passes this object's inspector-set flags to ExtendedTagsHandler for the nearest
 * PhysicalObject at or above it.
 */
using UnityEngine;

public class ExtendedTagsRegister : MonoBehaviour
{
	public ExtendedTagsManager.ExtendedTag localTags;

	public void Start()
	{
		Component componentInParent = GetComponentInParent<PhysicalObject>();
		if ((bool)componentInParent)
		{
			ExtendedTagsHandler.ReceiveTags(componentInParent, localTags);
		}
	}
}
