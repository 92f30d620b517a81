/*
 * Holds workshop state: a static instance, two dictionaries keyed by ulong, and a progress
 * callback; nothing here fills them.
 */
using System;
using System.Collections.Generic;
using Steamworks;
using Steamworks.Data;
using Steamworks.Ugc;
using UnityEngine;
using UnityEngine.Events;
using Object = UnityEngine.Object;

public class WorkshopManager : MonoBehaviour
{
	public static WorkshopManager instance;

	public Dictionary<ulong, Item> TrackedItems;

	public Dictionary<ulong, WorkshopManager.WorkshopItemInfo> WorkshopInfoDictionary;

	/// <summary>
	/// This is null until it is assigned, so invoke it with ?.Invoke.
	/// </summary>
	public Action<Item, float> OnItemDownloadProgress;

	/// <summary>
	/// Marked Serializable so Unity can serialize its public fields.
	/// </summary>
	[Serializable]
	public class WorkshopItemInfo
	{
		public string name;

		public string author;

		public string previewURL;

		public ulong authorSteamID;

		public string authorSteamName;
	}
}
