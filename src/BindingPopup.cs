/*
 * Shows which controller, action and input type a rebind is waiting on. While the Timer text is
 * visible, it counts TimeLeft down and, at zero, hides that text and cancels the pending mapping
 * through NeoInputManager.
 */
using UnityEngine;

using UnityEngine.UI;
using UnityEngine.Events;
using System;
using TMPro;

using Rewired;

/*
 * This class is used to inform the user about a bind
 */
public class BindingPopup : MonoBehaviour
{
    [Header("UI")]
    [SerializeField] public TMP_Text Controller;
    [SerializeField] public TMP_Text Type;
    [SerializeField] public TMP_Text Action;

    [SerializeField] public TMP_Text Timer;
    [SerializeField] public GameObject ModifierInfo;

    /// <summary>
    /// Show does not reset this; Update only counts it down while it is above zero.
    /// </summary>
    public float TimeLeft;

    public void Show(string controller, string action, string type)
    {
        Controller.text  = controller;
        Type.text = type;
        Action.text = action;

        ModifierInfo.SetActive(false);
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }

    public void Update()
    {
        // Timer for this popup
        if(Timer.gameObject.activeInHierarchy)
        {
            if(TimeLeft > 0)
            {
                // Unscaled time keeps the countdown running when Time.timeScale is zero.
                TimeLeft -= Time.unscaledDeltaTime;
                if(TimeLeft <= 0)
                {
                    Timer.gameObject.SetActive(false);

                    NeoInputManager.CancelMapping();
                }
            }
        }
    }
}
