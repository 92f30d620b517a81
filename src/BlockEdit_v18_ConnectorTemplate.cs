/*
 * Edits a connector block. One string property under KEY_connectedBlockBase holds the label number
 * and the outgoing connector IDs, as "label-id,id". Loading parses that string, numbers the
 * block's connectors by list position, and looks up each stored ID on the editor's prop blocks.
 * For each new link it records a (block UID, connector ID) pair and spawns a ConnectorObject
 * visual. Connect is reached from a connector when a link is made, and it re-saves the string.
 * Awake must build KEY_connectedBlockBase before CreateBlock copies it into keysToEdit.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using Newtonsoft.Json;
using com.ootii.Messages;
using UnityEngine;

public class BlockEdit_v18_ConnectorTemplate : BlockEdit_v18
{
	public SLOT_v18_Label labelSlot1; //Assigned on creation
	
	[Header("Components")] 
	public ConnectorObject connectorObjectPrefab;
	public GameObject pointer;
	// The visuals that the label slot's updates spawned, destroyed before they are spawned again.
	private List<ConnectorObject> slotVisuals = new List<ConnectorObject>();

	[Header("Default Values")] 
	public List<KeyValuePair< string , int>> connectedConnectors;
	/// <summary>
	/// The number before the first "-" in the stored string; it is written back first when the
	/// block saves.
	/// </summary>
	public int label1number;
	
	[Header("Connectors")] 
	public List<Connector_Base> connectors;

	public string KEY_connectedBlockBase;

	public static string KEY_custom = "custom.";
	public static string KEY_seperator => LEV_LevelEditorCentral.KEY_seperator;

	// The label number last reported by the label slot.
	public int nr;

	/// <summary>
	/// How an ID is shown on the connection label, e.g. 3 gives "#3".
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public string IDName(object id)
	{
		return "#" + id;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Awake()
	{
		// Gives "custom.connectedblock" followed by the editor's separator; keysToEdit[0] is this
		// key.
		KEY_connectedBlockBase = KEY_custom + "connectedblock" + KEY_seperator;
		
		InternalLoadProperties();
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public override bool HasConnectors()
	{
		return true;
	}
	
	[MethodImpl(MethodImplOptions.NoInlining)]
	public override List<Connector_Base> GetConnectors()
	{
		return connectors;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public override void CreateBlock(BlockProperties props)
	{
		// ---- You sometimes need to do other things at creation then in LoadProperties. Write custom creation logic here. ---
		
		// And afterwards the load block code, so we don't have to copy paste it here, BUT this code will always run, that is just how this thing works.

		keysToEdit = KeyList(KEY_connectedBlockBase);
		// The pointer starts hidden; GetUpdateFromSlot shows it when its drawing pass does not
		// run.
		pointer.SetActive(false);

		LoadProperties();
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public override void SavePropertiesToMain(bool breakValidation)
	{
		UpdateThisBlockEdit(false, breakValidation);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Connect(Connector_Base origin, int localDestinationConnectorID)
	{
		// Repeat links are detected by origin's (UID, ID) pair. A repeat spawns no new visual, but
		// the block still saves when a local connector has the destination ID. When no local
		// connector has that ID, nothing happens.
		bool alreadyConnected = false;
		foreach (var pair in connectedConnectors)
		{
			if (pair.Key == origin.GetBlockUID() && pair.Value == origin.GetConnectorID())
			{
				alreadyConnected = true;
			}
		}
		
		foreach (Connector_Base connector in connectors)
		{
			if (connector.GetConnectorID() == localDestinationConnectorID)
			{
				if (!alreadyConnected) {
					// The stored pair is the origin's UID and ID, not those of the local
					// destination connector.
					connectedConnectors.Add(origin.GetConnectorKeyValuePair ());
					
					ConnectorObject obj = Instantiate (connectorObjectPrefab, levelEditor.connectorContainer);

					obj.origin = origin;
					obj.target = connector;
				}
				
				// Saving also runs for a repeat link, rewriting the stored string from the
				// outgoing list of connectors[0].
				UpdateThisBlockEdit(true, true);
				
				return;
			}
		}
	}
		
	[MethodImpl(MethodImplOptions.NoInlining)]
	public override void LoadProperties()
	{
		// -- Code to load properties from a loaded level ---
		InternalLoadProperties();
	}
	
	[MethodImpl(MethodImplOptions.NoInlining)]
	public override void GetUpdateFromSlot(int slotNumber)
	{
		// ---- What to do when a slot reports a new value ---
		
		switch (slotNumber)
		{
			case 1:
				// Splits the whole stored string by commas, so the first entry keeps the label
				// prefix; "3-12,14" gives {"3-12", "14"}.
				HashSet<string> newConnectedBlocks = new HashSet<string>(localBlockProperties.modIOPropertyData.stringValues[keysToEdit[0]].Split(','));
				
				nr = labelSlot1.nr;

				for (int i = 0; i < connectors.Count; i++)
				{
					bool alreadyPresent = false;
					// For pairs (A,0),(B,0),(A,0), the dupes for i = 0 are [B, A]. Removing them
					// leaves only the first (A,0), so each connector ID keeps at most one pair.
					List<string> dupes = new List<string>();
					foreach (var pair1 in connectedConnectors)
					{
						if (pair1.Value == i)
						{
							if (alreadyPresent)
							{
								dupes.Add(pair1.Key);
							}
							else
							{
								alreadyPresent = true;
							}
						}
					}
					
					foreach (var dupe in dupes)
					{
						// Removes the last matching pair, so the first pair with value i is kept
						// even when it shares a key with a later one.
						connectedConnectors.RemoveAt(connectedConnectors.FindLastIndex(x => x.Key == dupe && x.Value == i));
					}
									
					// Colours the children of connectorObjectPrefab itself (highlight white,
					// others blue) before any visual is spawned from it in this pass.
					for (int j = 0; j < connectorObjectPrefab.transform.childCount; j++)
					{
						var child = connectorObjectPrefab.transform.GetChild(j);
						if (child.name == "cylinder_highlight")
						{
							child.GetComponent<Renderer>().material.color = Color.white;
						}
						else
						{
							child.GetComponent<Renderer>().material.color = Color.blue;
						}
					}

					// Visuals from the previous connector index or the previous update are
					// destroyed here, so only those spawned in the current pass stay. The null
					// test skips any already destroyed.
					foreach (ConnectorObject visual in slotVisuals)
					{
						if (visual != null)
						{
							Destroy(visual.gameObject);
						}
					}
					slotVisuals.Clear();

					bool done = false;
					// Drawing needs nr above zero and the split set holding the last pair's index
					// as text. With three pairs, it looks for "2".
					if (nr > 0 && newConnectedBlocks.Contains((connectedConnectors.Count - 1).ToString()))
					{
						for (int j = 0; j < connectedConnectors.Count; j++)
						{
							// Only pairs whose connector ID equals label1number qualify, so the
							// two checks below test the same ID and are set together.
							if (connectedConnectors[j].Value == label1number)
							{
								bool foundOrigin = false;
								bool foundTarget = false;
								foreach (var c in connectors)
								{
									if (c.GetConnectorID() == connectedConnectors[j].Value)
									{
										foundOrigin = true;
									}

									if (c.GetConnectorID() == label1number)
									{
										foundTarget = true;
									}
								}

								// A visual is spawned when either end matches, in place of those of
								// the pass or update before. With only an origin it is re-pointed so
								// that origin is null and only target is set.
								if (foundOrigin || foundTarget)
								{
									ConnectorObject obj = Instantiate(connectorObjectPrefab, levelEditor.connectorContainer);
									slotVisuals.Add(obj);

									if (foundOrigin)
									{
										obj.origin = connectors.FirstOrDefault(e => e.GetConnectorID() == connectedConnectors[j].Value);
									}

									if (foundTarget)
									{
										obj.target =
											connectors.FirstOrDefault(e => e.GetConnectorID() == label1number);
										// The visual that gets a target is recoloured: the
										// highlight child green, the others white.
										for (int l = 0; l < obj.transform.childCount; l++)
										{
											var child = obj.transform.GetChild(l);
											if (child.name == "cylinder_highlight")
											{
												child.GetComponent<Renderer>().material.color = Color.green;
											}
											else
											{
												child.GetComponent<Renderer>().material.color = Color.white;
											}
										}
									}
									else if (foundOrigin)
									{
										obj.target =
											connectors.FirstOrDefault(e => e.GetConnectorID() == connectedConnectors[j].Value);

										obj.origin = null;
									}
								}
							}
						}

						// done is set even when no pair matched, which keeps the pointer as it
						// was.
						done = true;
					}

					if (!done)
					{
						pointer.SetActive(true);
					}
				}
				break;
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void InternalLoadProperties()
	{
		// An empty stored value keeps the current label number; a non-numeric one throws here.
		if (!string.IsNullOrEmpty(localBlockProperties.modIOPropertyData.stringValues[keysToEdit[0]]))
			label1number = int.Parse(localBlockProperties.modIOPropertyData.stringValues[keysToEdit[0]].Split('-')[0]);
		// Rebuilt from the stored string on every load, so pairs from earlier links are dropped
		// first.
		connectedConnectors = new List<KeyValuePair<string, int>>();

		string rawData = localBlockProperties.modIOPropertyData.stringValues[keysToEdit[0]];

		// Each connector gets this block's properties before any UID or ID is read from it.
		foreach (Connector_Base connector in connectors)
		{
			connector.SetLocalBlockProperties(localBlockProperties);
		}

		// A connector's ID is its position in the list (connectors[0] is 0, and so on); the stored
		// IDs refer to these.
		for (int i = 0; i < GetConnectors().Count; i++)
		{
			GetConnectors()[i].localConnectorID = i;
		} 
		
		// Registers the block with the tracker when any connector reports an empty block UID.
		RunConnectionSetupLogicAfterLoadingLevel();
		
		if (!string.IsNullOrEmpty(rawData))
		{
			// Takes the text after the first "-" and drops empty entries: "3-12,14" gives
			// ["12","14"], and "3-" gives none.
			List<string> stringConnectors = rawData.Split('-')[1].Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).ToList();
			

			foreach (string s in stringConnectors)
			{
				// A non-numeric entry throws here.
				int connectorID = int.Parse(s);
				// By default the link points at this block's own UID.
				string blockUID = localBlockProperties.levelUID;
				
				// An ID of 1000000 or more carries a block UID. The digits from index 8 become the
				// UID, and all but the last six digits become the connector ID. For example,
				// 1234567890 gives UID "90" and connector ID 1234.
				if (connectorID >= 1000000)
				{
					string newBlockUID = connectorID.ToString().Substring(8);
					int newConnectorID = int.Parse(connectorID.ToString().Substring(0, connectorID.ToString().Length-6));
					
					blockUID = newBlockUID;
					connectorID = newConnectorID;
				}

				Debug.Log("ID: " + connectorID);
				
				// Only a local connector whose block UID and ID both match the parsed pair is
				// linked.
				foreach (Connector_Base connector in connectors)
				{
					if (connector.GetBlockUID() == blockUID)
					{
						if (connector.GetConnectorID() == connectorID)
						{
							// Used by the sign branch below; the other branches test the outgoing
							// list with Contains.
							bool alreadyConnected = false;
							ConnectionStruct t = new ConnectionStruct(blockUID, connectorID);
							foreach (ConnectionStruct c in connector.outgoingConnections)
							{
								if (c.connectorID == t.connectorID && c.targetUID == t.targetUID)
								{
									alreadyConnected = true;
									break;
								}
							}
							
							// Finds the prop block with that UID and branches on the kind of block
							// edit it carries.
							foreach (var i in levelEditor.new_propBlocks)
							{
								if (i.myBlockProps.levelUID == blockUID)
								{
									if (i.myBlockProps.GetComponentInChildren<BlockEdit_v18_ConnectorTemplate>() != null)
									{
										foreach (Connector_Base connectorToAdd in i.myBlockProps.GetComponentInChildren<BlockEdit_v18_ConnectorTemplate>().GetConnectors())
										{
											if (connectorToAdd.GetConnectorID() == connectorID)
											{
												// Contains uses struct equality on all four fields,
												// so an entry whose localConnectorUID or
												// connectedToAnotherConnector differs from t's null
												// and false is not a match.
												if (!connector.outgoingConnections.Contains(t))
												{
													
													connectedConnectors.Add(new KeyValuePair<string,int>(blockUID, connector.GetConnectorID()));

													connector.outgoingConnections.Add(t);
													
													// For ID 12 and UID "abc", this shows "#12 >>>
													// #abc".
													labelSlot1.textValue = IDName(t.connectorID) + " >>> " + IDName(t.targetUID);
											
													ConnectorObject obj = Instantiate(connectorObjectPrefab, levelEditor.connectorContainer);

													obj.origin = connectorToAdd;
													obj.target = connector;
												}
												
												// Stops at the first connector on the other block
												// with the wanted ID.
												break;
											}
										}
									}
									else if (i.myBlockProps.GetBlockEditV18() is BlockEdit_v18_WriteableSign)
									{
										// This block has no connector template, so its connectors are
										// read from its children (as in the branches below).
										BlockEdit_v18_WriteableSign sign = (BlockEdit_v18_WriteableSign)i.myBlockProps.GetBlockEditV18();
										
										foreach (Connector_Base connectorToAdd in i.myBlockProps.GetComponentsInChildren<Connector_Base>())
										{
											if (connectorToAdd.GetConnectorID() == connectorID)
											{
												// This branch records the pair and the visual, but
												// outgoingConnections is left unchanged.
												if (!alreadyConnected)
												{
													connectedConnectors.Add(new KeyValuePair<string,int>(blockUID, connector.GetConnectorID()));
													
													BlockEdit_v18_WriteableSign bl = (BlockEdit_v18_WriteableSign) i.myBlockProps.GetBlockEditV18();
													// For connector 5, sign text "Hi" and label number
													// 3, this shows "#5>>Hi>>#3".
													labelSlot1.textValue = IDName(connectorToAdd.GetConnectorID()) + ">>" + bl.writeableText + ">>" + IDName(label1number);

													ConnectorObject obj = Instantiate(connectorObjectPrefab,
														levelEditor.connectorContainer);
													obj.origin = connectorToAdd;

													// The target is the local connector whose ID equals
													// label1number; the last match wins, and no match
													// leaves target null.
													foreach (Connector_Base c in connectors)
													{
														if (c.GetConnectorID() == label1number)
														{
															obj.target = c;
														}
													}

													pointer.SetActive(false);

													GetComponentInChildren<SLOT_v18_Label>().RedrawSlot();
												}
											}
										}
									}
									else if (i.myBlockProps.GetBlockEditV18() is BlockEdit_v18_RoadABCD)
									{
										BlockEdit_v18_RoadABCD t_bl = (BlockEdit_v18_RoadABCD) i.myBlockProps.GetBlockEditV18();
										
										foreach (Connector_Base connectorToAdd in i.myBlockProps.GetComponentsInChildren<Connector_Base>())
										{
											if (connectorToAdd.GetConnectorID() == connectorID)
											{
												if (!connector.outgoingConnections.Contains(t))
												{
													connectedConnectors.Add(new KeyValuePair<string,int>(blockUID, connector.GetConnectorID()));

													connector.outgoingConnections.Add(t);

													labelSlot1.textValue = IDName(t.connectorID) + " >>> " + IDName(t.targetUID);
													GetComponentInChildren<SLOT_v18_Label>().RedrawSlot();
													

													BlockEdit_v18_RoadABCD bl = (BlockEdit_v18_RoadABCD) i.myBlockProps.GetBlockEditV18();
													// Turns off the road block's toggle at key
													// connectorID; toggleSlots has keys 0, 2 and 4 only,
													// so any other ID throws here.
													bl.toggleSlots[connectorID].toggleObjects[0].enabled = false;
													bl.toggleSlots[connectorID].toggle.isOn = false;
													
													ConnectorObject obj = Instantiate(connectorObjectPrefab, levelEditor.connectorContainer);
													obj.origin = connectorToAdd;
													obj.target = connector;
												}
												
												break;
											}
										}
									}
									else
									{
										foreach (Connector_Base c2 in i.myBlockProps.GetComponentsInChildren<Connector_Base>())
										{
											if (c2.GetConnectorID() == connectorID)
											{
												if (!connector.outgoingConnections.Contains(t))
												{
													connectedConnectors.Add(new KeyValuePair<string,int>(blockUID, connector.GetConnectorID()));

													connector.outgoingConnections.Add(t);
													
													labelSlot1.textValue = IDName(t.connectorID) + ">>>" + IDName(t.targetUID);
							
													ConnectorObject obj = Instantiate(connectorObjectPrefab, levelEditor.connectorContainer);
													obj.origin = c2;
													obj.target = connector;
												}
												
												break;
											}
										}
									}
								}
							}
						}
					}
				}
			}
		}
		
		// Checked last, so every collider matches the tool's current filter after a load.
		CheckConnectorTypeFilters();
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public override void CreateGUI(int currentPage, List<RectTransform> slots, LEV_SlotPrefabHolder slotPrefabs)
	{
		createdGUI = true;
		slots.MoveSlotsToShowForCurrentSlotAmount();
		
		// The page selector is expected in slots[1] and the label in slots[2]; the casts throw for
		// other slot types.
		SLOT18_PageSelector searchedPageSelector = (SLOT18_PageSelector) slots[1].GetComponentInChildren<LEV_InspectorSlot>().theSlot;
		searchedPageSelector.inspectorGuiCreator = inspectorGUICreator;
		searchedPageSelector.bridge = bridge;
		
		labelSlot1 = (SLOT_v18_Label) slots[2].GetComponentInChildren<LEV_InspectorSlot>().theSlot;
		// SetupSlot redraws at once; textValue is then cleared and redrawn, so the label starts
		// empty.
		labelSlot1.SetupSlot(this, KeyList(KEY_connectedBlockBase), 0);
		labelSlot1.textValue = "";
		
		labelSlot1.RedrawSlot();
	}

	/// <summary>
	/// The outgoing connections of connectors[0] are saved comma-separated, for example "3-12,14".
	/// With none it saves "3-". updateSlots and breakValidation are not read.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void UpdateThisBlockEdit(bool updateSlots, bool breakValidation)
	{
		string data = label1number + "-";

		bool done = false;
		// Only connectors[0] is saved; links held by other connectors are not written.
		foreach (ConnectionStruct pair in connectors[0].outgoingConnections)
		{
			data += (done ? "," : "") + pair.connectorID;
			done = true;
		}

		if (!done)
		{
			data += "";
		}
		
		
		localBlockProperties.modIOPropertyData.stringValues[keysToEdit[0]] = data;
		
		// Redraws the label with the text it already holds.
		labelSlot1.RedrawSlot();
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void UpdateSlots(string source)
	{
		// While the flag is set, one call only clears it and saves an undo breaklock; the label is
		// left alone.
		if (defaultsBreaklocked)
		{
			defaultsBreaklocked = false;
			ManualUndoRedoBreaklock(source);
			return;
		}
		
		labelSlot1.textValue = "Disconnect Me";
		labelSlot1.RedrawSlot();
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void CheckConnectorTypeFilters()
	{
		foreach (Connector_Base b in connectors)
		{
			b.CheckFilter();
		}
	}
    
	[MethodImpl(MethodImplOptions.NoInlining)]
	public override void RunConnectionSetupLogicAfterLoadingLevel()
	{
		foreach (Connector_Base connector in connectors)
		{
			// A connector reports an empty UID only when it finds no block properties and no level
			// is active. Such a connector takes this block's properties, and the block is tracked
			// once for each such connector.
			if (connector.GetBlockUID() == "")
			{
				connector.localBlockProperties = localBlockProperties;
				StaticConnectorTracker.AddBlockToTracker(localBlockProperties.levelUID, localBlockProperties, levelEditor.activeLevel.levelUID);
			}
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnEnable()
	{
		{
			// MessageDispatcher receives "connector_started" with no delay, and
			// "connector_stopped" on disable.
			MessageDispatcher.SendMessage(this, "connector_started", "", 0f);
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnDisable()
	{
		{
			MessageDispatcher.SendMessage(this, "connector_stopped", "", 0f);
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void EnableAllConnectors()
	{
		foreach (Connector_Base connector in connectors)
		{
			// Both methods go through the current level's connector manager.
			connector.EnableCollider();
		}
	}
	
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void DisableAllConnectors()
	{
		foreach (Connector_Base connector in connectors)
		{
			connector.DisableCollider();
		}
	}
}
