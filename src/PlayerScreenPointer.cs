/*
 * Holds one player's HUD references: timeout and result texts with their blinkers, wheel icons
 * with slip, normal, airborne and dead colors, elapsed time, velocity and checkpoint readouts,
 * invert-steering and invert-braking indicators, the split-time panel with good, bad and same
 * colors, an input visualizer, selection colors and screen layout objects. OnRestart is the only
 * method: it clears masterSays and blanks the timeout and result texts so a new attempt shows no
 * values from the last one.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class PlayerScreenPointer : MonoBehaviour
{
    public TextMeshProUGUI timeoutText;
    public TextMeshProUGUI timeoutTimer;
    public BlinkTextVertex timeoutTextBlinker;

    public TextMeshProUGUI resultTime;
    public TextMeshProUGUI resultCheckpoints;
    public TextMeshProUGUI resultPosition;
    public TextMeshProUGUI resultPressAnythingToContinue;
    public BlinkTextVertex resultPressAnythingToContinueBlinker;

    public Image anchorIcon;
    public GameObject wheelDisplay;
    public Image wheel_FR, wheel_FL, wheel_RR, wheel_RL;
    public Color wheelSlipping, wheelNormal, wheelAirborne, wheelDead;

    public RectTransform rect;
    public TextMeshProUGUI elapsedTime;
    public TextMeshProUGUI velocity;
    public TextMeshProUGUI checkpoints;
    public TextMeshProUGUI debug;

    public Image CPpanel;
    public Image CPimage;

    [Header("Invert Steer/Brake")]
    public Image inverseSteeringIcon;
    public Image inverseBrakingIcon;
    public GameObject invertSteerMessagePanel;
    public TextMeshProUGUI invertSteeringMessage;

    [Header("Split")]
    public TextMeshProUGUI splitTime;
    public TextMeshProUGUI splitTimeDelta;
    public TextMeshProUGUI splitVelocity;
    public TextMeshProUGUI splitVelocityDelta;
    public Image splitTimePanel;
    public Color splitTimeColor_Good;
    public Color splitTimeColor_Bad;
    public Color splitTimeColor_Same;

    public SpeedDisplay inputVisualizer;

    public TextMeshProUGUI selectButtonTooltip;
    public Color selectedColor, notSelectedColor, disabledColor, disabledSelectedColor;

    [Header("Screen")]
    public Image ScreenPointer;
    public GameObject size;
    public GameObject viewPortMask;
    public GameObject place;
    public GameObject orangeMode;

    /// <summary>
    /// Set when the host tells this screen's player to reset.
    /// </summary>
    public bool masterSays;

    /// <summary>
    /// Clears the timeout and result texts for a new attempt of the given player.
    /// </summary>
    public void OnRestart(int playerIndex)
    {
        masterSays = false;
        // Only these five texts are blanked; the split, elapsed-time, velocity and checkpoint
        // texts, the press-anything prompt and the blinkers keep whatever they show.
        timeoutText.text = "";
        timeoutTimer.text = "";
        resultTime.text = "";
        resultCheckpoints.text = "";
        resultPosition.text = "";
    }
}
