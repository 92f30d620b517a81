using System.Runtime.CompilerServices;
using Steamworks;
using TMPro;
using UnityEngine;
using UnityEngine.Rendering.PostProcessing;

/// <summary>
/// Any is the first member, so it is the enum's default value of 0.
/// </summary>
public enum ConnectionTypeEnum
{
	Any,
	Logic_Out,
	Logic_In,
	Checkpoint
}
