/*
 * Keeps every listed object active exactly while the toggle is on, syncing once in Awake and again
 * on each toggle change.
 */
using System.Collections.Generic;
using UnityEngine;

public class TrasherDisableGlow : MonoBehaviour
{
    public List<GameObject> disableThese;
    public BlockEdit_GenericToggle toggle;

    public void Awake()
    {
        toggle.ChangeWasToggled.AddListener(ToggleUpdate);
        ToggleUpdate();
    }

    public void ToggleUpdate()
    {
        foreach(GameObject obj in disableThese)
        {
            obj.SetActive(toggle.isOn);
        }
    }
}
