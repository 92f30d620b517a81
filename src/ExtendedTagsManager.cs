/*
 * Maps Unity instance IDs to sets of boolean gameplay flags, and hands back one shared all-false
 * set for anything unregistered. No initializer creates the dictionary; it exists only after
 * ClearDictionary runs, so that call must come before any registration or lookup. A registration
 * overwrites any earlier entry with the same ID. Each GetTags overload reduces its argument to an
 * instance ID and then follows the same TryGetValue path.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class ExtendedTagsManager : MonoBehaviour
{
	public ExtendedTag tempTags;

	/// <summary>
	/// Every miss returns this one object, so all callers share it. Changing it changes the answer
	/// for every unregistered ID.
	/// </summary>
	public ExtendedTag emptyTags;

	public Dictionary<int, ExtendedTag> extendedTagsDictionary;

	public void ClearDictionary()
	{
		extendedTagsDictionary = new Dictionary<int, ExtendedTag>();
	}

	public void RegisterDictionary(int instanceID, ExtendedTag tags)
	{
		// This is an indexer assignment, so registering the same ID twice keeps the last set
		// instead of throwing.
		extendedTagsDictionary[instanceID] = tags;
	}

	public ExtendedTag GetTags(Component component)
	{
		// The out variable is a local that shadows the tempTags field; these lookups leave the
		// field untouched.
		if (!extendedTagsDictionary.TryGetValue(component.GetInstanceID(), out var tempTags))
		{
			return emptyTags;
		}
		return tempTags;
	}

	public ExtendedTag GetTags(GameObject gameobject)
	{
		if (!extendedTagsDictionary.TryGetValue(gameobject.GetInstanceID(), out var tempTags))
		{
			return emptyTags;
		}
		return tempTags;
	}

	public ExtendedTag GetTags(int instanceID)
	{
		if (!extendedTagsDictionary.TryGetValue(instanceID, out var tempTags))
		{
			return emptyTags;
		}
		return tempTags;
	}

	[Serializable]
	public class ExtendedTag
	{
		[Header("Cactus")]
		public bool is_tumbleweed;

		[Header("Deaths")]
		public bool cactus_spike;

		public bool spooky_ghost;

		public bool spooky_eye;

		public bool deadly_collisions;

		[Header("Physics Stuff")]
		public bool ignore_edgeBugCheck;

		public bool dont_trash;

		public bool debris_do_hurt;

		public bool dynamic_break_paraglider;

		[Header("Other Stuff")]
		public bool connect_zeepkist_on_brake;

		public bool monorail_horn;

		public bool monorail_reverse;

		public void Reset()
		{
			is_tumbleweed = false;
			cactus_spike = false;
			spooky_ghost = false;
			spooky_eye = false;
			deadly_collisions = false;
			ignore_edgeBugCheck = false;
			dont_trash = false;
			debris_do_hurt = false;
			dynamic_break_paraglider = false;
			connect_zeepkist_on_brake = false;
			monorail_horn = false;
			monorail_reverse = false;
		}
	}
}
