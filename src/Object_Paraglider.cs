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

	/// <summary>
	/// Material every glider renderer starts from before a glider is set up.
	/// </summary>
	public static Material defaultGliderMaterial;

	[Header("Glider Look")]
	public GliderTexture gliderMaterial;

	public GliderTexture wireMaterial;

	/// <summary>
	/// Height of the canopy and wires above their anchor, their scales, and the canopy's spin in
	/// degrees per second around its forward axis.
	/// </summary>
	public float gliderYOffset;

	public float gliderScale = 1f;

	public float wireScale = 1f;

	public float spin;

	/// <summary>
	/// Texture that replaces the main texture of a glider or wire material.
	/// </summary>
	[System.Serializable]
	public class GliderTexture
	{
		public Texture miscTransform;
	}
}
