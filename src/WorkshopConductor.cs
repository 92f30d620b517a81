using System;
using UnityEngine;

/// <summary>
/// Workshop upload screen; its level and project entries are shown by WorkshopLevelObject and
/// WorkshopLoadObject.
/// </summary>
public class WorkshopConductor : MonoBehaviour
{
	[Serializable]
	public class WorkshopLevel
	{
	}

	[Serializable]
	public class WorkshopProject
	{
	}
}
