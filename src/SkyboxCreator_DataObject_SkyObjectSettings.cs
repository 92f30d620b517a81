using System;
using Newtonsoft.Json;
using UnityEngine;

/// <summary>
/// A custom sky object while it is edited: the saved fields, plus the clouds or ocean object it is
/// placed under in the scene, which hide the saved numbers of the same name.
/// </summary>
[Serializable]
public class SkyboxCreator_DataObject_SkyObjectSettings : SkyboxCreator_DataObject_SkyObject
{
	[JsonIgnore]
	public new GameObject parentObject_Clouds;

	[JsonIgnore]
	public new GameObject parentObject_Ocean;

	/// <summary>
	/// A separate copy of the saved fields.
	/// </summary>
	public SkyboxCreator_DataObject_SkyObject ToSkyboxCreatorDataObject_SkyObject()
	{
		SkyboxCreator_DataObject_SkyObject saved = new SkyboxCreator_DataObject_SkyObject();
		saved.skyboxType = skyboxType;
		saved.orientation = orientation;
		saved.parentObject_Clouds = base.parentObject_Clouds;
		saved.parentObject_Ocean = base.parentObject_Ocean;
		saved.position = position;
		saved.rotation = rotation;
		saved.scale = scale;
		saved.sortOrder = sortOrder;
		return JsonConvert.DeserializeObject<SkyboxCreator_DataObject_SkyObject>(JsonConvert.SerializeObject(saved));
	}

	/// <summary>
	/// Takes a deep copy (through JSON) of the saved fields and returns this object.
	/// </summary>
	public SkyboxCreator_DataObject_SkyObjectSettings FromSkyboxCreatorDataObject_SkyObjectSettingsDeepCopyJSON(SkyboxCreator_DataObject_SkyObject source)
	{
		SkyboxCreator_DataObject_SkyObject copy = JsonConvert.DeserializeObject<SkyboxCreator_DataObject_SkyObject>(JsonConvert.SerializeObject(source));
		skyboxType = copy.skyboxType;
		orientation = copy.orientation;
		base.parentObject_Clouds = copy.parentObject_Clouds;
		base.parentObject_Ocean = copy.parentObject_Ocean;
		position = copy.position;
		rotation = copy.rotation;
		scale = copy.scale;
		sortOrder = copy.sortOrder;
		return this;
	}
}
