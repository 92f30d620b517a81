/*
 * A paintable road block. CreateBlock collects the child mesh renderers and the leading
 * physics-material indexes, then PaintedRoad loads one road material per slot from Resources.
 * SavePaintProperties reads each slot's paint ID back out of the material names into
 * PaintedMaterialsIndexes and snapshots it in props. LoadPaintProperties, called from Start,
 * reapplies that snapshot and scales the block by the first slot's ID, while PaintInSelectionPaint
 * paints every slot with ID_onSelection instead.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class Properties_RoadPainter : BlockEdit
{
	public List<MeshRenderer> renderers;

	public List<int> optionalLeadingPhsxMaterialIndex;

	public int Barrier0;

	public int Barrier1;

	public bool startPaintDebounce;

	/// <summary>
	/// The paint indexes as last saved.
	/// </summary>
	[Serializable]
	public class SavedPaint
	{
		public PaintIndexes[] PaintedMaterialsIndexes = new PaintIndexes[0];
	}

	public SavedPaint props = new SavedPaint();

	public GameObject levelObject;

	public int prefabID;

	public string inptName;

	// The paint shown on the road while it is selected.
	public int ID_onSelection;

	public void SaveProperties(string source)
	{
		props.PaintedMaterialsIndexes = (PaintIndexes[])PaintedMaterialsIndexes.Clone();
	}

	/// <summary>
	/// The saved paint ID of a material slot.
	/// </summary>
	public int GetIndex(int slot)
	{
		// Reads slot positions from entry 0 only; a slot past the end of its Array throws.
		return props.PaintedMaterialsIndexes[0].Array[slot];
	}

	public override void LoadProperties()
	{
		levelObject = ObjectPooler.GetObjectFromPool(prefabID, UnityEngine.Vector3.zero, UnityEngine.Quaternion.identity);
		levelObject.transform.SetParent(LevelEditor.Instance.pooler.transform);
		// Drops Unity's "(Clone)" suffix from the pooled object's name.
		levelObject.name = levelObject.name.Replace("(Clone)", "");
		levelObject.transform.localPosition = UnityEngine.Vector3.zero;
		levelObject.transform.localRotation = UnityEngine.Quaternion.identity;
		levelObject.SetActive(true);
	}

	public override void CreateBlock(BlockProperties prop)
	{
		// With startPaintDebounce set, the repaint is skipped and only the dynamic check and the
		// base creation run.
		if (startPaintDebounce)
		{
			LevelEditor.Instance.Central.CallGetIsDynamic(inptName);
			base.CreateBlock(prop);
			return;
		}
		renderers = new List<MeshRenderer>();
		optionalLeadingPhsxMaterialIndex = new List<int>();
		foreach (Transform item in base.transform)
		{
			if ((bool)item.GetComponent<MeshRenderer>())
			{
				renderers.Add(item.GetComponent<MeshRenderer>());
			}
			if ((bool)item.GetComponent<OptionalLeadingPhsxMaterialIndex>())
			{
				optionalLeadingPhsxMaterialIndex.Add(item.GetComponent<OptionalLeadingPhsxMaterialIndex>().IndexOrZeroToDisable);
			}
		}
		// A single 0 entry keeps index [0] readable; with it, the suffix logic below gives every
		// slot 50+i, for example 50 and 51 for two slots.
		if (optionalLeadingPhsxMaterialIndex.Count == 0)
		{
			optionalLeadingPhsxMaterialIndex.Add(0);
		}
		if (renderers == null)
		{
			return;
		}
		foreach (MeshRenderer renderer in renderers)
		{
			PaintedRoad(renderer);
		}
		UpdateBarriers();
		LevelEditor.Instance.Central.CallGetIsDynamic(inptName);
		base.CreateBlock(prop);
	}

	public void Start()
	{
		LoadPaintProperties();
	}

	public void UpdateBarriers()
	{
		// Barrier0 and Barrier1 are passed to the flat-road visuals on LevelEditor.Instance.
		LevelEditor.Instance.rigidParentRoadFlatVisuals.SetBarrierVisuals(Barrier0, Barrier1);
	}

	public void PaintedRoad(Renderer theRend)
	{
		LevelEditor.Instance.UpdateTireMarkMode(TireMarkPaintJob: true);
		// Materials change only when the editor was entered with the LocalEdit type.
		if (LevelEditor.CameFromEditor == RacingHandler.EditType.LocalEdit)
		{
			Material[] sharedMaterials = theRend.sharedMaterials;
			int firstSlotMatchCount = 0;
			for (int i = 0; i < sharedMaterials.Length; i++)
			{
				// leadingIndex is entry [0]; slot i is 50+i. Example: with a leading value of 51
				// and a list of two entries, slot 1 matches and so uses 51, and once a match has
				// been found on slot 0 every later slot uses 50+i.
				int leadingIndex = optionalLeadingPhsxMaterialIndex[0];
				int slotMaterialIndex = 50 + i;
				bool slotMatchesLeading = slotMaterialIndex == leadingIndex && optionalLeadingPhsxMaterialIndex.Count > 1;
				if (slotMatchesLeading && i == 0)
				{
					firstSlotMatchCount++;
				}
				bool matchedOrNoLeading = slotMatchesLeading || leadingIndex == 0;
				// When there is no match and the leading value is not 0, the slot takes entry [1],
				// or 50+i when the list has only one entry.
				int materialSuffix = ((!matchedOrNoLeading) ? ((firstSlotMatchCount != 0 || optionalLeadingPhsxMaterialIndex.Count <= 1) ? slotMaterialIndex : optionalLeadingPhsxMaterialIndex[1]) : ((firstSlotMatchCount != 0) ? slotMaterialIndex : ((optionalLeadingPhsxMaterialIndex.Count <= 1) ? slotMaterialIndex : optionalLeadingPhsxMaterialIndex[1])));
				// Each slot's paint ID selects the road data whose type strings and name form the
				// Resources path, which ends in the chosen suffix.
				RoadData roadDataByID = LevelEditor.Instance.GetRoadDataByID(base.GetPaintIDAt(i));
				sharedMaterials[i] = (Material)Resources.Load(string.Concat("Road_Texture_MATERIALS/", roadDataByID.type.string1, "/", roadDataByID.type.string2, roadDataByID.type.name, "_Road_", materialSuffix));
			}
			theRend.materials = sharedMaterials;
		}
	}

	public void SavePaintProperties(string source)
	{
		// Each renderer is repainted first, and its indexes overwrite entry 0 and are saved, so
		// with several renderers the last one's indexes remain.
		foreach (MeshRenderer renderer in renderers)
		{
			PaintedRoad(renderer);
			Material[] sharedMaterials = renderer.sharedMaterials;
			List<int> indexes = new List<int>();
			foreach (Material material in sharedMaterials)
			{
				string indexText = material.name;
				string separator = ".";
				// The ID is the text between the first "." and the next "_"; for example, "a.7_b"
				// gives 7. With no "." the search starts at the beginning, and with no "_" after
				// it Substring throws.
				indexText = indexText.Substring(indexText.IndexOf(separator) + separator.Length);
				separator = "_";
				indexText = indexText.Substring(0, indexText.IndexOf(separator));
				indexes.Add(Convert.ToInt32(indexText));
			}
			base.PaintedMaterialsIndexes[0].Array = indexes.ToArray();
			SaveProperties(source);
		}
	}

	public void LoadPaintProperties()
	{
		// Nothing saved means nothing to reapply.
		if (props.PaintedMaterialsIndexes.Length == 0)
		{
			return;
		}
		foreach (MeshRenderer renderer in renderers)
		{
			Material[] sharedMaterials = renderer.sharedMaterials;
			for (int i = 0; i < sharedMaterials.Length; i++)
			{
				int index = GetIndex(i);
				RoadData roadDataByID = LevelEditor.Instance.GetRoadDataByID(index);
				// Unlike PaintedRoad, every slot here uses entry [0] of
				// optionalLeadingPhsxMaterialIndex as its suffix.
				sharedMaterials[i] = (Material)Resources.Load(string.Concat("Road_Texture_MATERIALS/", roadDataByID.type.string1, "/", roadDataByID.type.string2, roadDataByID.type.name, "_Road_", optionalLeadingPhsxMaterialIndex[0]));
				renderer.sharedMaterials = sharedMaterials;
				// Puts the saved entry 0 back into PaintedMaterialsIndexes.
				PaintedMaterialsIndexes[0] = props.PaintedMaterialsIndexes[0];
			}
		}
		float paintScale = 1f;
		// IDs without a case keep paintScale at 1, which leaves the scale at (1, 1, 1).
		switch (GetIndex(0))
		{
		case 4:
		case 15:
			paintScale = 1.08f;
			break;
		case 11:
			paintScale = 0.95f;
			break;
		case 10:
			paintScale = 1.2f;
			break;
		}
		// The scale equals 1 + 20*(paintScale-1)/40 on X and Z, with Y kept at 1. Example:
		// paintScale 1.2 gives 1.1, and paintScale 0.95 gives 0.975.
		base.transform.localScale = (new UnityEngine.Vector3(20f, 3f, 20f) * paintScale - new UnityEngine.Vector3(20f, 3f, 20f)).WithY(0f) / 40f + new UnityEngine.Vector3(1f, 1f, 1f);
	}

	public void PaintInSelectionPaint(Material selectionPaint)
	{
		LevelEditor.Instance.UpdateTireMarkMode(TireMarkPaintJob: true);
		if (renderers == null)
		{
			return;
		}
		foreach (MeshRenderer renderer in renderers)
		{
			int firstSlotMatchCount = 0;
			// Slots are taken from the renderer's materials array and written back together;
			// unlike PaintedRoad, this runs whatever the editor type.
			Material[] materials = renderer.materials;
			for (int i = 0; i < renderer.sharedMaterials.Length; i++)
			{
				int leadingIndex = optionalLeadingPhsxMaterialIndex[0];
				int slotMaterialIndex = 50 + i;
				bool slotMatchesLeading = slotMaterialIndex == leadingIndex && optionalLeadingPhsxMaterialIndex.Count > 1;
				if (slotMatchesLeading && i == 0)
				{
					firstSlotMatchCount++;
				}
				bool matchedOrNoLeading = slotMatchesLeading || leadingIndex == 0;
				int materialSuffix = ((!matchedOrNoLeading) ? ((firstSlotMatchCount != 0 || optionalLeadingPhsxMaterialIndex.Count <= 1) ? slotMaterialIndex : optionalLeadingPhsxMaterialIndex[1]) : ((firstSlotMatchCount != 0) ? slotMaterialIndex : ((optionalLeadingPhsxMaterialIndex.Count <= 1) ? slotMaterialIndex : optionalLeadingPhsxMaterialIndex[1])));
				// Every slot takes the road data of ID_onSelection, not the slot's own paint ID.
				RoadData roadDataByID = LevelEditor.Instance.GetRoadDataByID(ID_onSelection);
				selectionPaint = Resources.Load<Material>("Road_Texture_MATERIALS/" + roadDataByID.type.string1 + "/" + roadDataByID.type.string2 + roadDataByID.type.name + "_Road_" + materialSuffix);
				materials[i] = selectionPaint;
			}
			renderer.materials = materials;
		}
	}

	public Properties_RoadPainter()
	{
		// Both lists start empty, so the loops over renderers have a list before CreateBlock fills
		// it.
		renderers = new List<MeshRenderer>();
		optionalLeadingPhsxMaterialIndex = new List<int>();
	}
}
