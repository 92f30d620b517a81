/*
 * A label slot that shows textValue, sizing its text container to the text on every redraw.
 */
using System.Runtime.CompilerServices;
using TMPro;
using UnityEngine;

public class SLOT_v18_Label : SLOT_v18
{
    [Header("Components")]
    [SerializeField]
    public TextMeshProUGUI label;
    
    [Header("Example Value For BlockEdit Template")]
    [HideInInspector] public string textValue;

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void RedrawSlot()
    {
        label.autoSizeTextContainer = true;
        label.text = textValue;
    }
}
