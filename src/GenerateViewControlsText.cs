using UnityEngine;
using TMPro;

public partial class GenerateViewControlsText : MonoBehaviour
{
    public TextMeshProUGUI controlText;

    [System.Runtime.CompilerServices.MethodImpl(
        System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public string GetTrans(string translation)
    {
        return L2Localization.GetTrans(translation);
    }

    [System.Runtime.CompilerServices.MethodImpl(
        System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void OnEnable()
    {
        // Runs Start again each time the object is enabled, so the text is rebuilt.
        Start();
    }

    /// <summary>
    /// Fills the control text with the translated help for the view controls.
    /// </summary>
    public void Start()
    {
        controlText.text = GetTrans("ViewControls");
    }
}
