/*
 * Lets the editor pick one of several colour variants for a block, where objectColor indexes
 * playmodePrefabs. ColorValueChanged routes the choice one of two ways: in play mode Spawn puts a
 * physics instance at this block's local pose, otherwise UpdateObject puts that prefab's editor
 * preview at previewBlockPosition. Saved values pass through currentProperties and the editor
 * central's SavePropertyToBlock. Each Spawn rebuilds ACTION_boosterValueChanged so it targets the
 * newest instance's BoostZone.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using Object = UnityEngine.Object;

public class BlockEdit_DynamicBlockWithColors : BlockEdit
{
	public LEV_InspectorBridge bridge;

	[Header("Color")]
	public int number_ObjectColor;

	public int objectColor;

	[Header("Objects")]
	public List<Rigidbody> playmodePrefabs;

	public Transform previewBlockPosition;

	public GameObject selectionHelper;

	[Header("Debug")]
	public List<GameObject> editorObjects;

	/// <summary>
	/// Holds only the latest play-mode instance; Spawn destroys it before making the next one.
	/// </summary>
	public Rigidbody currentPlaymodeRigidbody;

	/// <summary>
	/// Rebuilt by Spawn to copy the booster strength and slow values into the spawned BoostZone; it
	/// is null when the prefab has none, so callers must check before invoking.
	/// </summary>
	public UnityAction ACTION_boosterValueChanged;

	/// <summary>
	/// The block's stored values by name, as the inspector edits them.
	/// </summary>
	[System.Serializable]
	public class BlockValues
	{
		public Dictionary<string, int> intDictionary = new Dictionary<string, int>();

		public Dictionary<string, float> floatDictionary = new Dictionary<string, float>();
	}

	public BlockValues currentProperties = new BlockValues();

	[Header("Booster")]
	public int number_boosterSlow;

	public float number_boosterStrength = 11f;

	public bool playModeEnabled => central != null && central.playModeOn;

	public LEV_LevelEditorCentral blockEditor_Main => central;

	/// <summary>
	/// Hides the selection helper and shows the newest editor preview as not selected.
	/// </summary>
	public void DeselectObject()
	{
		selectionHelper.SetActive(value: false);
		if (editorObjects.Count > 0)
		{
			ObjectSelectMaterialChange component = editorObjects[0].GetComponent<ObjectSelectMaterialChange>();
			if (component != null)
			{
				component.isSelected = false;
				component.Check();
			}
		}
	}

	public void Awake()
	{
		bridge = FindObjectOfType<LEV_InspectorBridge>();
	}

	public void ColorValueChanged()
	{
		objectColor = number_ObjectColor;
		if (playModeEnabled)
		{
			Spawn();
		}
		else
		{
			UpdateObject(loadedValue: false);
		}
	}

	public override void LoadProperties()
	{
		// The dictionary indexer throws KeyNotFoundException when the block has no "Object Color"
		// int entry.
		number_ObjectColor = currentProperties.intDictionary["Object Color"];
		selectionHelper.SetActive(value: false);
	}

	public override void SavePropertiesToMain(bool breakValidation)
	{
		DeselectObject();
		objectColor = number_ObjectColor;
		currentProperties.intDictionary["Object Color"] = number_ObjectColor;
		// Angle is saved only for blocks whose properties already carry it, and it takes the
		// inspector dial's value.
		if (currentProperties.floatDictionary.ContainsKey("Angle"))
		{
			blockEditor_Main.SavePropertyToBlock(currentProperties.floatDictionary, "Angle", bridge.dial_angle, 0f);
		}
		blockEditor_Main.SavePropertyToBlock(currentProperties.intDictionary, "Booster Slow?", number_boosterSlow, 0);
		blockEditor_Main.SavePropertyToBlock(currentProperties.floatDictionary, "Booster Strength", number_boosterStrength, 11f);
	}

	public override void CreateBlock(BlockProperties prop)
	{
		blockEditor_Main.SpawnLevelBlock(prop, 0);
	}

	public void Restart()
	{
		// Invoke resolves Spawn by name after 0.2 seconds, so renaming Spawn breaks this call
		// without a compile error.
		Invoke("Spawn", 0.2f);
	}

	public void DestroyEverything()
	{
		Object.Destroy(currentPlaymodeRigidbody.gameObject);
	}

	public void Spawn()
	{
		if (currentPlaymodeRigidbody != null)
		{
			DestroyEverything();
		}
		// An out-of-range index falls back to the first variant, and the reset stays in
		// objectColor. Example: objectColor 5 with three prefabs spawns prefab 0.
		if (playmodePrefabs.Count <= objectColor)
		{
			objectColor = 0;
		}
		Rigidbody rigidbody = Object.Instantiate(playmodePrefabs[objectColor], base.transform.parent);
		currentPlaymodeRigidbody = rigidbody;
		// The body stays kinematic while its local position and angles are copied from this block,
		// and is released to physics afterwards.
		currentPlaymodeRigidbody.isKinematic = true;
		currentPlaymodeRigidbody.transform.localPosition = base.transform.localPosition;
		currentPlaymodeRigidbody.transform.localEulerAngles = base.transform.localEulerAngles;
		currentPlaymodeRigidbody.isKinematic = false;
		BoostZone component = currentPlaymodeRigidbody.GetComponent<BoostZone>();
		if (component != null)
		{
			ACTION_boosterValueChanged = delegate
			{
				component.strength = number_boosterStrength;
				component.slow = number_boosterSlow;
			};
		}
		else
		{
			ACTION_boosterValueChanged = null;
		}
	}

	public void UpdateObject(bool loadedValue)
	{
		if (playmodePrefabs.Count <= objectColor)
		{
			objectColor = 0;
		}
		// With loadedValue false the newest preview is destroyed first, so a colour change
		// replaces it; with true the new preview is added in front of any that exist.
		if (!loadedValue && editorObjects.Count > 0)
		{
			Object.Destroy(editorObjects[0].gameObject);
			editorObjects.RemoveAt(0);
		}
		// Each prefab in playmodePrefabs needs an ObjectReference whose editorPrefab supplies the
		// preview.
		GameObject gameObject = Object.Instantiate(playmodePrefabs[objectColor].GetComponent<ObjectReference>().editorPrefab, base.transform.parent);
		gameObject.transform.localPosition = previewBlockPosition.localPosition;
		gameObject.transform.localEulerAngles = previewBlockPosition.localEulerAngles;
		gameObject.transform.localScale = new Vector3(1f, 1f, 1f);
		// Index 0 always holds the newest preview, which DeselectObject relies on.
		editorObjects.Insert(0, gameObject);
		ObjectSelectMaterialChange component = gameObject.GetComponent<ObjectSelectMaterialChange>();
		if (component != null)
		{
			component.isSelected = selected;
			component.Check();
		}
	}
}
