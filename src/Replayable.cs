using UnityEngine;

/// <summary>
/// An object of the level that replays record by its replay id; sortOrderInParent keeps the order
/// of the level file.
/// </summary>
public class Replayable : MonoBehaviour
{
	public string replayid;

	public int replayImpact;

	public float sortOrderInParent;
}
