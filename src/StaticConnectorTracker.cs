/*
 * A static registry of blocks by UID, shared by all code that runs in the process.
 * AddBlockToTracker adds or replaces entries, and ResetTrackerForNewLevel starts both collections
 * afresh.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Newtonsoft.Json;
using UnityEngine;

public static class StaticConnectorTracker
{
	public static List<Connector_Base> allConnectors = new List<Connector_Base>();
	public static Dictionary<string, BlockProperties> allBlocksByUID = new Dictionary<string, BlockProperties>();
	
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void AddBlockToTracker(string UID, BlockProperties block, string levelInfo)
	{
		// Inside the editor, an existing non-null entry is kept; in every other case the entry is
		// added or replaced. levelInfo is not read.
		if (BlockProperties.EditorIsEditor(Object.FindObjectOfType<LEV_LevelEditorCentral>()))
		{
			if (allBlocksByUID.ContainsKey(UID) && allBlocksByUID[UID] != null)
			{
				return;
			}
		}
		
		if (allBlocksByUID.ContainsKey(UID))
		{
			allBlocksByUID[UID] = block;
		}
		else
		{
			allBlocksByUID.Add(UID, block);
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void ResetTrackerForNewLevel()
	{
		// New instances are made, so any reference taken earlier keeps the old contents.
		allConnectors = new List<Connector_Base>();
		allBlocksByUID = new Dictionary<string, BlockProperties>();
	}
}
