/*
 * An editor block that takes its visible level object from the object pool by prefabID and moves
 * that object's "EDITOR OBJECT" child under itself. LoadProperties builds this, and Restart
 * reactivates the block and loads again. Until did is set, FixedUpdate keeps the editor object and
 * the aux copies aligned on each physics step.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PlaceDynamicObject : BlockEdit
{
	public GameObject editorObject;

	public GameObject levelObject;

	public List<GameObject> auxEditorObjects;

	public List<GameObject> auxLevelObjects;

	public GameMaster master;

	public List<GameObject> newGameObjects;

	public bool debounce;

	public bool did;

	public bool funnyMarketingBug;

	public int prefabID = -1;

	public string inptName;

	public Vector3 baseSize = Vector3.one;

	public override void LoadProperties()
	{
		// -1, the default, means there is no prefab, and nothing is loaded.
		if (prefabID == -1)
		{
			return;
		}
		if (Storage.Instance.holder.GetBlock(prefabID).isFunnyMarketingBug)
		{
			Debug.LogError("!!hey hey you!!\nyou fell for a funny marketing bug!");
			funnyMarketingBug = true;
		}
		LevelEditor.Instance.KillAllBlockedEdits();
		levelObject = ObjectPooler.GetObjectFromPool(prefabID, UnityEngine.Vector3.zero, UnityEngine.Quaternion.identity);
		levelObject.transform.SetParent(LevelEditor.Instance.pooler.transform);
		levelObject.transform.localPosition = UnityEngine.Vector3.zero;
		levelObject.transform.localRotation = UnityEngine.Quaternion.identity;
		levelObject.SetActive(true);
		editorObject = null;
		// When several children share the name, the last one wins; with none, loading stops before
		// the aux lists are reset.
		for (int i = 0; i < levelObject.transform.childCount; i++)
		{
			GameObject gameObject = levelObject.transform.GetChild(i).gameObject;
			if (gameObject.name == "EDITOR OBJECT")
			{
				editorObject = gameObject;
			}
		}
		if (editorObject == null)
		{
			return;
		}
		editorObject.transform.SetParent(base.transform);
		editorObject.transform.localPosition = UnityEngine.Vector3.zero;
		editorObject.transform.localRotation = UnityEngine.Quaternion.identity;
		// Layer 18 is also reapplied on every FixedUpdate while did is false.
		editorObject.layer = 18;
		editorObject.SetActive(true);
		auxEditorObjects = new List<GameObject>();
		auxLevelObjects = new List<GameObject>();
		TileAuxObject[] componentsInChildren = base.gameObject.GetComponentsInChildren<TileAuxObject>(includeInactive: true);
		if (componentsInChildren.Length != 0)
		{
			TileAuxObject[] array = componentsInChildren;
			// Every TileAuxObject below this block, active or not, sets its local position and
			// rotation.
			foreach (TileAuxObject obj in array)
			{
				obj.SetLocalPositionAndRotation();
			}
		}
	}

	public void Restart()
	{
		did = false;
		gameObject.SetActive(value: true);
		LoadProperties();
		// The coroutine clears debounce 0.2 seconds later.
		StartCoroutine(WaitOneFrameToRelease());
	}

	public IEnumerator WaitOneFrameToRelease()
	{
		yield return new WaitForSeconds(0.2f);
		debounce = false;
	}

	public void FixedUpdate()
	{
		if (did)
		{
			return;
		}
		gameObject.SetActive(value: true);
		// The editor object's local transform is reset on each step, so it stays exactly on this
		// block.
		editorObject.transform.localPosition = UnityEngine.Vector3.zero;
		editorObject.transform.localRotation = UnityEngine.Quaternion.identity;
		editorObject.transform.localScale = UnityEngine.Vector3.one;
		if (prefabID != -1)
		{
			editorObject.layer = 18;
		}
		if (auxEditorObjects.Count != 0)
		{
			// Aux editor and level objects are paired by index, so auxLevelObjects needs at least
			// as many entries as auxEditorObjects.
			for (int i = 0; i < auxEditorObjects.Count; i++)
			{
				auxEditorObjects[i].transform.position = auxLevelObjects[i].transform.position;
				auxEditorObjects[i].transform.rotation = auxLevelObjects[i].transform.rotation;
				auxEditorObjects[i].transform.localScale = auxLevelObjects[i].transform.localScale;
				auxEditorObjects[i].layer = 18;
			}
		}
		RigidParent component = GetComponent<RigidParent>();
		if (component != null)
		{
			component.FixedUpdate();
		}
	}

	public PlaceDynamicObject()
	{
		// The lists start empty, so FixedUpdate's count check works before LoadProperties runs.
		auxEditorObjects = new List<GameObject>();
		auxLevelObjects = new List<GameObject>();
		newGameObjects = new List<GameObject>();
	}
}
