using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Keeps the blocks that are invisible during a race and can show them for debugging.
/// </summary>
public class BlockReferenceManager : MonoBehaviour
{
	public static BlockReferenceManager instance;

	public List<Renderer> invisibleBlocks = new List<Renderer>();

	public void Awake()
	{
		instance = this;
	}

	/// <summary>
	/// Turns on the renderer of every invisible block and reports how many there were.
	/// </summary>
	public string ShowAllInvisibleBlocks()
	{
		foreach (Renderer block in invisibleBlocks)
		{
			block.enabled = true;
		}
		return "Showing " + invisibleBlocks.Count + " invisible blocks";
	}
}
