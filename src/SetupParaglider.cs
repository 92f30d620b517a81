using UnityEngine;

/// <summary>
/// Mesh and renderer slots for the glider and its wires.
/// </summary>
public class SetupParaglider : MonoBehaviour
{
    public MeshFilter gliderMesh;

    public MeshRenderer gliderRenderer;

    public MeshFilter wireMesh;

    public MeshRenderer wireRenderer;

	/// <summary>
	/// The setup method has no body and changes nothing.
	/// </summary>
	public void SetupParagliderThing(Object_Paraglider paragliderObject)
    {
	}

	/// <summary>
	/// Shows the glider's canopy and wire models on this object's slots.
	/// </summary>
	public void ApplyGlider(ParagliderValues glider)
	{
		if (glider.gliderModel != null)
		{
			gliderRenderer.sharedMaterials = glider.gliderModel.sharedMaterials;
		}
		if (glider.gliderMesh != null)
		{
			gliderMesh.sharedMesh = glider.gliderMesh.sharedMesh;
		}
		if (glider.wireModel != null)
		{
			wireRenderer.sharedMaterials = glider.wireModel.sharedMaterials;
		}
		if (glider.wireMesh != null)
		{
			wireMesh.sharedMesh = glider.wireMesh.sharedMesh;
		}
	}
}
