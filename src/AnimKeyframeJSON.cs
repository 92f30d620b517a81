using System;

/// <summary>
/// A keyframe of a block in a JSON level file.
/// </summary>
[Serializable]
public class AnimKeyframeJSON
{
	public string interpolateType;
	public string time;
	public KeyframableJSON.XYZ position;
	public KeyframableJSON.XYZ rotation;
}
