using System;
using Steamworks.Ugc;

/// <summary>
/// Workshop data kept with a cached workshop level: the workshop item it came from.
/// </summary>
[Serializable]
public class WorkshopLevelDataHolder
{
	public Item? item;
}
