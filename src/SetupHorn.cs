using TMPro;
using UnityEngine;

public class SetupHorn : MonoBehaviour
{
    public MeshRenderer hornMesh;

    public TextMeshPro hornText;

    /// <summary>
    /// The hornn argument is not used; only the text and its colour are set.
    /// </summary>
    public void SetupHornThing(Object_Horn hornn, string text, Color textColor)
    {
        hornText.text = text;
        hornText.color = textColor;
    }
}
