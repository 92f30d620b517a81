/*
 * Copies a paraglider's canopy and wire materials and meshes onto this object's renderers and
 * filters.
 */
using UnityEngine;

public class SetupParaglider : MonoBehaviour
{
    public MeshFilter gliderMesh;

    public MeshRenderer gliderRenderer;

    public MeshFilter wireMesh;

    public MeshRenderer wireRenderer;

	/// <summary>
	/// Shows the glider's canopy and wire models on this object's slots.
	/// </summary>
	public void SetupParagliderThing(Object_Paraglider paragliderObject)
    {
		// Each part is checked on its own, so a glider with only a canopy leaves the old wire
		// showing.
		if (paragliderObject.gliderModel != null)
		{
			gliderRenderer.sharedMaterials = paragliderObject.gliderModel.sharedMaterials;
		}
		if (paragliderObject.gliderMesh != null)
		{
			gliderMesh.sharedMesh = paragliderObject.gliderMesh.sharedMesh;
		}
		if (paragliderObject.wireModel != null)
		{
			wireRenderer.sharedMaterials = paragliderObject.wireModel.sharedMaterials;
		}
		if (paragliderObject.wireMesh != null)
		{
			wireMesh.sharedMesh = paragliderObject.wireMesh.sharedMesh;
		}
	}

	public void ApplyGlider(ParagliderValues glider)
	{
		// A ParagliderValues is accepted where an Object_Paraglider is, so it goes through the
		// same setup.
		SetupParagliderThing(glider);
	}
}
