using System;
using UnityEngine;

/// <summary>
/// Frees memory that setting up the car left unused.
/// </summary>
public class MemoryCleaner : MonoBehaviour
{
	public void Clear()
	{
		GC.Collect();
	}
}
