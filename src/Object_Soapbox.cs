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

	/// <summary>
	/// Up to four points the cinematic camera looks at, each with its on switch, local position and
	/// local rotation in Euler angles.
	/// </summary>
	[Header("Cinematic Look At")]
	public bool cinematicLookAtEnabledOne;
	public bool cinematicLookAtEnabledTwo;
	public bool cinematicLookAtEnabledThree;
	public bool cinematicLookAtEnabledFour;

	public Vector3 cinematicLookAtOne;
	public Vector3 cinematicLookAtTwo;
	public Vector3 cinematicLookAtThree;
	public Vector3 cinematicLookAtFour;

	public Vector3 cinematicLookAtOneRotation;
	public Vector3 cinematicLookAtTwoRotation;
	public Vector3 cinematicLookAtThreeRotation;
	public Vector3 cinematicLookAtFourRotation;

	/// <summary>
	/// An inactive clone that remembers this item as its original.
	/// </summary>
	public Object_Soapbox Copy()
	{
		Object_Soapbox copy = Instantiate(this);
		copy.item = this;
		copy.gameObject.SetActive(false);
		return copy;
	}

	/// <summary>
	/// Puts this soapbox's body, wheel and suspension models on the car at once; the rear wheels
	/// take the front model when no rear one is set. withAuxObjects also sets up the aux objects.
	/// </summary>
	public void ApplySoapboxWithoutAnimation(SetupModelCar car, bool withAuxObjects)
	{
		SetModel(car.soapbox, soapboxModel, soapboxModelMesh);
		MeshRenderer rearModel = (optionalWheelModelRear != null) ? optionalWheelModelRear : wheelModelFront;
		MeshFilter rearMesh = (optionalWheelModelRearMesh != null) ? optionalWheelModelRearMesh : wheelModelFrontMesh;
		SetModel(car.wheelLF, wheelModelFront, wheelModelFrontMesh);
		SetModel(car.wheelRF, wheelModelFront, wheelModelFrontMesh);
		SetModel(car.wheelLR, rearModel, rearMesh);
		SetModel(car.wheelRR, rearModel, rearMesh);
		if (suspensionMaterialModel != null && car.suspension != null)
		{
			foreach (MeshRenderer suspension in car.suspension)
			{
				suspension.sharedMaterials = suspensionMaterialModel.sharedMaterials;
			}
		}
		car.SetupAuxObjects(this, withAuxObjects, false, false);
	}

	/// <summary>
	/// Gives the target renderer the model's materials, and its mesh filter the mesh.
	/// </summary>
	public static void SetModel(MeshRenderer target, MeshRenderer model, MeshFilter mesh)
	{
		if (target == null || model == null)
		{
			return;
		}
		target.sharedMaterials = model.sharedMaterials;
		MeshFilter filter = target.GetComponent<MeshFilter>();
		if (filter != null && mesh != null)
		{
			filter.sharedMesh = mesh.sharedMesh;
		}
	}
}
