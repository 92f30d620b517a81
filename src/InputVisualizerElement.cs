/*
 * Draws one joystick axis as two fill bars plus dead-zone bars, refreshed every frame from either
 * the raw axis or an AxisCalibration built from it in Setup; Setup must run before the first
 * Update.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

using Rewired;
using TMPro;

/*
 * Visualizes input
 * 
 * Uses Axis Calibration for reliability
 */
public class InputVisualizerElement : MonoBehaviour
{
    [Header("References")]
    [SerializeField] public Image InputLeft;
    [SerializeField] public Image InputRight;

    [SerializeField] public Image DeadzoneLeft;
    [SerializeField] public Image DeadzoneRight;

    public Joystick Joystick;
    public AxisCalibration AxisCalibration;
    public int AxisID;
    public bool Raw;

    // Setup
    public void Setup(Joystick joystick, int axisid, bool doraw)
    {
        Joystick = joystick;
        AxisID = axisid;
        Raw = doraw;

        // The calibration is built once here, so showing a different axis needs another Setup
        // call.
        AxisCalibration = new AxisCalibration(joystick.Axes[axisid]);
    }

    // Update input based off the axis
    public void Update()
    {
        if(Raw)
        {
            // The left bar follows positive values and the right bar negative ones; fillAmount is
            // clamped to the 0 to 1 range, so a value of 0.4 gives left 0.4 and right 0.
            InputLeft.fillAmount = Joystick.Axes[AxisID].value;
            InputRight.fillAmount = -Joystick.Axes[AxisID].value;

            DeadzoneLeft.fillAmount = Joystick.Axes[AxisID].deadZone;
            DeadzoneRight.fillAmount = Joystick.Axes[AxisID].deadZone;
        }
        else // Calibrated
        {
            InputLeft.fillAmount = AxisCalibration.positiveCalibratedValue;
            InputRight.fillAmount = AxisCalibration.negativeCalibratedValue;

            DeadzoneLeft.fillAmount = AxisCalibration.deadZone;
            DeadzoneRight.fillAmount = AxisCalibration.deadZone;
        }
    }
}
