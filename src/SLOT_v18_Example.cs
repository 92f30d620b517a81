/*
 * An example button slot. Pressing it reports the slot number to its block edit, and redrawing
 * copies the text of a child label into buttonLabel.
 */
using System.Runtime.CompilerServices;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class SLOT_v18_Example : SLOT_v18
{
    [Header("Components")]
    [SerializeField]
    public TextMeshProUGUI buttonLabel;
    
    [Header("Example Value For BlockEdit Template")]
    [HideInInspector]
    public float exampleValue;

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void ButtonWasPressed()
    {
	    UpdateBlockEdit();
    }
    
    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void HotkeyWasPressed()
    {
        Debug.LogWarning("HK, YOO");
    }
    
    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void RunCustomSetupCode()
    {
	    // Takes the slot's own EventTrigger out of the returned set, then adds ButtonWasPressed to
	    // the first entry's callback of the first trigger left.
	    HashSetGet<EventTrigger> returnValue = transform.Find("LeftNumComp/RightComp").GetComponentInChildren<Button>().gameObject.FindObjectsOfTypeGetEventTriggers();
	    returnValue.hs.Remove(GetComponentInChildren<EventTrigger>());
	    returnValue.First().triggers[0].callback.AddListener((q) => ButtonWasPressed());
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void RedrawSlot()
    {
	    // Copies text from the child under LeftNumComp/RightComp/Label; the slot's own values are
	    // not read.
	    buttonLabel.text = transform.Find("LeftNumComp/RightComp/Label").GetComponentInChildren<TextMeshProUGUI>().text;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void UpdateBlockEdit()
    {
        ourBlockEdit.GetUpdateFromSlot(slotNumber);
    }
}
