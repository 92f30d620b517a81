/*
 * Input overlay showing steering, braking, arms and input-method state. Update colors and shows
 * the steer fillers each frame from OtherManager's mouse values. DrawControlDisplay takes the
 * frame's control values as arguments and updates the arm and brake icons, the response curve
 * keys, the lerp fillers, the input-method sprite and the percentage labels. Every image and text
 * this code touches is null-checked, so any of them can be left unassigned.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class SpeedDisplay : MonoBehaviour {
    [Header("Settings")]
    public bool supplyCustomValues;
    [Header("References")]
    [SerializeField] public Image SteerLeftFiller;
    [SerializeField] public Image SteerRightFiller;
    public Image pitchUpFiller;
    public Image pitchUpGraphic;
    public Image pitchDownFiller;
    public Image pitchDownGraphic;
    [SerializeField] public Image Brake;
    [SerializeField] public Image ArmsUp;
    [SerializeField] public TextMeshProUGUI percentageText;
    [SerializeField] public TextMeshProUGUI angleText;
    [SerializeField] public AnimationCurve curve;
    [SerializeField] public Image LerpLeftFiller;
    [SerializeField] public Image LerpRightFiller;
    [SerializeField] public Image inputMethod;
    [Header("Colors")]
    [SerializeField] public Color SteerMinColor;
    [SerializeField] public Color SteerMaxColor;
    [SerializeField] public Color LerpMinColor;
    [SerializeField] public Color LerpMaxColor;
    [SerializeField] public Color NotActive;
    [SerializeField] public Color Active;
    [SerializeField] public Sprite inputKeyboard;
    [SerializeField] public Sprite inputGamepad;
    /// <summary>
    /// Only player 0 updates the input-method sprite.
    /// </summary>
    public int PlayerNumber;
    /// <summary>
    /// Distance covered, set by the flying camera.
    /// </summary>
    public float distance;

    /// <summary>
    /// Interpolates hue, saturation and value separately and rebuilds an RGB color, so the inputs'
    /// alpha is dropped and the result is opaque. Hue moves in a straight line, not the short way
    /// round: from hue 0.9 to 0.1 at t 0.5 it lands on 0.5, the opposite side of the wheel.
    /// </summary>
    public Color HSVLerp(Color min, Color max, float t)
    {
        float minHue;
        float minSaturation;
        float minValue;
        Color.RGBToHSV(min, out minHue, out minSaturation, out minValue);
        float maxHue;
        float maxSaturation;
        float maxValue;
        Color.RGBToHSV(max, out maxHue, out maxSaturation, out maxValue);
        return Color.HSVToRGB(Mathf.Lerp(minHue, maxHue, t), Mathf.Lerp(minSaturation, maxSaturation, t), Mathf.Lerp(minValue, maxValue, t));
    }

    public void Update() {
        // The scale is 1.5 pi, about 4.71. An input of 0.1 becomes 0.471, about halfway to the max
        // color, and anything from about 0.21 upward reaches SteerMaxColor because Color.Lerp
        // clamps.
        float scaledSteerX = OtherManager.absMouseSensX * Mathf.PI * 2f * 0.75f;
        // These two writes run before the null checks below and skip a missing filler.
        // The Z value then replaces the colors they set.
        if (this.SteerLeftFiller != null) this.SteerLeftFiller.color = Color.Lerp(this.SteerMinColor, this.SteerMaxColor, Mathf.Abs(scaledSteerX));
        if (this.SteerRightFiller != null) this.SteerRightFiller.color = Color.Lerp(this.SteerMinColor, this.SteerMaxColor, Mathf.Abs(scaledSteerX));
        float scaledSteerZ = OtherManager.absMouseSensZ * Mathf.PI * 2f * 0.75f;
        if (this.SteerLeftFiller != null) {
            this.SteerLeftFiller.color = Color.Lerp(this.SteerMinColor, this.SteerMaxColor, Mathf.Abs(scaledSteerZ));
        }
        if (this.SteerRightFiller != null) {
            this.SteerRightFiller.color = Color.Lerp(this.SteerMinColor, this.SteerMaxColor, Mathf.Abs(scaledSteerZ));
        }
        if (this.SteerLeftFiller != null) {
            // Only the sign of the X value picks the filler: left shows for positive values, right
            // for negative ones, and neither at zero.
            this.SteerLeftFiller.enabled = (scaledSteerX > 0f);
        }
        if (this.SteerRightFiller != null) {
            this.SteerRightFiller.enabled = (scaledSteerX < 0f);
        }
    }
    
    public void DrawControlDisplay(bool armsUp, bool braking, bool isActionKeys, float inputAxis, float steeringAngle, float maxSteerAngle, byte currentState, float pitchAxis) {
        if (this.ArmsUp != null) {
            this.ArmsUp.enabled = armsUp;
        }
        if (this.curve != null) {
            // keys returns a copy, so the edited array must be assigned back; the curve needs at
            // least three keys for these indices.
            Keyframe[] keys = this.curve.keys;
            keys[1].value = OtherManager.config_deadzone_0_to_1;
            keys[2].time = OtherManager.config_rizz_0_to_1;
            this.curve.keys = keys;
        }
        if (this.LerpLeftFiller != null) {
            // The sign of the X offset chooses which side shows, while both sides take the same
            // fill and color.
            this.LerpLeftFiller.enabled = (OtherManager.mouseoffsetpercX < 0f);
            // The color sits between LerpMinColor and LerpMaxColor according to
            // config_rizz_0_to_1, with 0 giving the min color.
            this.LerpLeftFiller.color = this.HSVLerp(this.LerpMinColor, this.LerpMaxColor, OtherManager.config_rizz_0_to_1);
        }
        if (this.LerpRightFiller != null) {
            this.LerpRightFiller.enabled = (OtherManager.mouseoffsetpercX > 0f);
            this.LerpRightFiller.color = this.HSVLerp(this.LerpMinColor, this.LerpMaxColor, OtherManager.config_rizz_0_to_1);
        }
        if (this.LerpLeftFiller != null) {
            // Image.fillAmount stays between 0 and 1, so values outside that range show as empty
            // or full.
            this.LerpLeftFiller.fillAmount = OtherManager.absMouseSensX;
        }
        if (this.LerpRightFiller != null) {
            this.LerpRightFiller.fillAmount = OtherManager.absMouseSensX;
        }
        if (this.Brake != null) {
            this.Brake.enabled = braking;
        }
        if (this.inputMethod != null && this.PlayerNumber == 0) {
            this.inputMethod.sprite = (isActionKeys ? this.inputKeyboard : this.inputGamepad);
        }
        if (this.percentageText != null) {
            // The axis is shown as a rounded percentage, so -0.456 gives "-46".
            this.percentageText.text = Mathf.Round(inputAxis * 100f).ToString();
        }
        if (this.angleText != null) {
            // Steering is shown as a share of the maximum: 15 of 30 shows "50".
            this.angleText.text = Mathf.Round(steeringAngle / maxSteerAngle * 100f).ToString();
        }
    }
    
    public void SetPlayerNumber(int num) {
        this.PlayerNumber = num;
    }
}
