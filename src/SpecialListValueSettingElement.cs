using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using TMPro;

/*
 * Setting class that can have a list of values
 * 
 * Special one that has a special action
 */
public class SpecialListValueSettingElement : ListValueSettingElement
{
    public UnityAction SpecialAction;

    // Special action
    public void SpecialFunction()
    {
        // Do this before the (probable) Zeeplevel reload.
        // So that when restarting the entire game it will be in the right resolution
        OnValueChanged.Invoke(CurrentValue); 

        SpecialAction.Invoke();
    }
}
