using UnityEngine;
using Rewired;



/// <summary>
/// Holds references for a quick reset and fills cc from the same GameObject on Awake.
/// </summary>
public class QuickResetHandler : MonoBehaviour
{
    public PlayerManager manager;
    public ReadyToReset ready;

    public New_ControlCar cc;



    public void Awake()
    {
        cc = gameObject.GetComponent<New_ControlCar>();
    }

    /// <summary>
    /// The reset action puts the run back at the start, except while the race is paused.
    /// </summary>
    public void Update()
    {
        if (!cc.GetIsPaused() && cc.rw.GetButtonDown(cc.ResetAction.ID))
        {
            manager.Relive();
        }
    }
}
