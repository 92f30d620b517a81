using UnityEngine;
public class Object_Paraglider : CosmeticItemBase
{
	[Header("Glider Model")]
	public MeshRenderer gliderModel;

	public MeshFilter gliderMesh;

	public MeshRenderer wireModel;

	public MeshFilter wireMesh;

	public Material armsLineMaterial;

	/// <summary>
	/// Anchor points for the trails and the lines drawn to the rider's arms.
	/// </summary>
	[Header("Glider Effects")]
	public Transform trail1;

	public Transform trail2;

	public Transform armline1;

	public Transform armline2;
}
