using System;

/// <summary>
/// A block of a JSON level file; numbers are kept as text, as the file writes them.
/// </summary>
[Serializable]
public class KeyframableJSON
{
	[Serializable]
	public class XYZ
	{
		public string x;
		public string y;
		public string z;
	}

	[Serializable]
	public class TransformJSON
	{
		public string timeToIntro;
		public string customIntroOutro;
		public string introType;
		public XYZ introStartPos;
		public XYZ introStartRot;
		public XYZ timeScale;
	}

	/// <summary>
	/// A counter slot or a named setting ("Difficulty", "timedLoopState") and its value.
	/// </summary>
	[Serializable]
	public class ModifierJSON
	{
		public string index;
		public string value;
	}

	public string name;
	public string reference;
	public string guid;
	public string startingObjectGuid;
	public string startingObjectStageNumber;
	public string marbleColor;
	public string marblePattern;
	public XYZ position;
	public XYZ rotation;
	public TransformJSON transform;
	public AnimKeyframeJSON[] keyframes;
	public ModifierJSON[] modifiers;
}
