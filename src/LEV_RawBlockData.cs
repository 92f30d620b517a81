using UnityEngine;

/// <summary>
/// The raw saved data of one placed block: its ID, transform, colours, timing and connections.
/// </summary>
public class LEV_RawBlockData : MonoBehaviour
{
	public string blockID;
	public bool isReplaceable;
	public int visibilityMode;
	public string modifiedMaterialLocation;
	public string callsign;

	public Vector3 localPosition;
	public Quaternion localRotation;
	public Vector3 localScale;

	public Color colorNR, colorFR;
	public Color colorNG, colorFG;
	public Color colorNB, colorFB;
	public Color colorNA, colorFA;
	public Color colorNEmission, colorFEmission;

	public float loopTime;
	public Vector3 connectionOffset;
	public int[] connectedIDs;
	public Vector3 localVelocity;
	public Vector3 angularVelocity;
}
