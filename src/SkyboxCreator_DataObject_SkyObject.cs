using System;
using Newtonsoft.Json;

/// <summary>
/// The saved form of one custom sky object: its type, clip plane, the built-in clouds or ocean it
/// hangs under, and its place, turn, size and draw order. The enums give the editor's names for
/// the int fields.
/// </summary>
[Serializable]
public class SkyboxCreator_DataObject_SkyObject
{
	public enum SkyObjectType
	{
		Type0, Type1, Type2, Type3, Type4, Type5, Type6, Type7, Type8, Type9, Type10, Type11
	}

	public enum ClipPlaneModifier
	{
		None, Near, Far
	}

	public enum CloudsParent
	{
		None, Clouds
	}

	public enum OceanParent
	{
		None, Ocean
	}

	public int skyboxType;
	public int orientation;
	public int parentObject_Clouds;
	public int parentObject_Ocean;
	public CV3 position = new CV3();
	public CV3 rotation = new CV3();
	public CV2 scale = new CV2().ConvertToCV2(UnityEngine.Vector2.one);
	public int sortOrder;
}
