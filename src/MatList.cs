using UnityEngine;

/// <summary>
/// Materials that code refers to by name.
/// </summary>
public static class MatList
{
	public static Material crossbeamMetal;

	public static Material glass;
}
