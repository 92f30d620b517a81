/*
 * Describes a wheel cosmetic: wheel and axle models with meshes, mirroring and offroad flags, and
 * an optional unmirrored right wheel.
 */
using UnityEngine;
public class Object_Wheel : CosmeticItemBase
{
	[Header("New Style")]
	public MeshRenderer wheelModel;

	public MeshFilter wheelMesh;

	public MeshRenderer axleModel;

	public MeshFilter axleMesh;

	public bool dontMirrorRightWheel;

	public bool treatAsOffroadWheel;

	public MeshRenderer optional_RightWheelModel_notMirrored;

	public MeshFilter optional_RightWheelMesh_notMirrored;
}
