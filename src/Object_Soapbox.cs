using UnityEngine;
public class Object_Soapbox : CosmeticItemBase
{
	[Header("Soapbox")]
	public MeshRenderer soapboxModel;

	public MeshFilter soapboxModelMesh;

	[Header("Wheels")]
	public bool dontMirrorRightWheels;

	public bool treatWheelsAsOffroadWheels;

	public MeshRenderer wheelModelFront;

	public MeshFilter wheelModelFrontMesh;

	/// <summary>
	/// May be left empty; the front wheel model then stands in for the rear.
	/// </summary>
	[Header("Wheels Optional")]
	public MeshRenderer optionalWheelModelRear;

	public MeshFilter optionalWheelModelRearMesh;

	[Header("Suspension")]
	public MeshRenderer suspensionMaterialModel;

	public MeshRenderer optional_SuspensionMaterialModel_Rear;

	[Header("Aux Objects")]
	public GameObject auxiliaryObjectsBase;
}
