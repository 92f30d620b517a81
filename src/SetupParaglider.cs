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
}
