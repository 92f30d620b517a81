/*
 * Edits the three medal times as minute, second and hundredths text fields, checks them, and hands
 * a valid set to the author settings. Awake ties every field's end-of-edit to Changed, which
 * rereads all nine fields, so an edit to any one field checks all three medals again. SetTimes
 * works the other way, splitting stored seconds into field text. OnEnable reapplies the author's
 * stored times through central.authorStuff.ChangeAllTo. OnDisable sends the edited times through
 * that same call, but only when the last Changed run left allGood set.
 */
using UnityEngine;
using TMPro;
using UnityEngine.Events;

public class LEV_SetGoldSilverBronze : MonoBehaviour {
    public LEV_LevelEditorCentral central;
    public float goldTime;
    public float silverTime;
    public float bronzeTime;
    public bool goldValid;
    public bool silverValid;
    public bool bronzeValid;
    public bool allGood;
    public Color colorValid;
    public Color colorInvalid;
    public TextMeshProUGUI authorTime;
    public TextMeshProUGUI goldTip;
    public TextMeshProUGUI silverTip;
    public TextMeshProUGUI bronzeTip;
    public TextMeshProUGUI allTip;
    public TMP_InputField goldMinute;
    public TMP_InputField goldSecond;
    public TMP_InputField goldMillisecond;
    public TMP_InputField silverMinute;
    public TMP_InputField silverSecond;
    public TMP_InputField silverMillisecond;
    public TMP_InputField bronzeMinute;
    public TMP_InputField bronzeSecond;
    public TMP_InputField bronzeMillisecond;
    public UnityAction<string> changedGold;
    public UnityAction<string> changedSilver;
    public UnityAction<string> changedBronze;

    /// <summary>
    /// All three actions wrap the same Changed method, and Changed ignores its string argument, so
    /// the medal a field belongs to makes no difference to what gets recomputed.
    /// </summary>
    public void Awake() {
        changedGold = new UnityAction<string>(Changed);
        changedSilver = new UnityAction<string>(Changed);
        changedBronze = new UnityAction<string>(Changed);

        goldMinute.onEndEdit.AddListener(changedGold);
        goldSecond.onEndEdit.AddListener(changedGold);
        goldMillisecond.onEndEdit.AddListener(changedGold);
        silverMinute.onEndEdit.AddListener(changedSilver);
        silverSecond.onEndEdit.AddListener(changedSilver);
        silverMillisecond.onEndEdit.AddListener(changedSilver);
        bronzeMinute.onEndEdit.AddListener(changedBronze);
        bronzeSecond.onEndEdit.AddListener(changedBronze);
        bronzeMillisecond.onEndEdit.AddListener(changedBronze);
    }

    /// <summary>
    /// Sets the editor input's lockedByInputmode flag; OnDisable always clears it through
    /// UnlockInput.
    /// </summary>
    public void LockInput() {
        central.input.lockedByInputmode = true;
    }
    public void UnlockInput() {
        central.input.lockedByInputmode = false;
    }
    /// <summary>
    /// Leaving the panel gives the editor its keys back and keeps valid times as the author's.
    /// </summary>
    public void OnDisable() {
        UnlockInput();
        // allGood holds whatever the most recent Changed call left, so if the last edit broke the
        // order or a limit, the author times are not overwritten.
        if (allGood) {
            central.authorStuff.ChangeAllTo(goldTime, silverTime, bronzeTime);
        }
    }

    public void SetTimes(float gold, float silver, float bronze) {
        goldTime = gold;
        silverTime = silver;
        bronzeTime = bronze;

        // Each medal is split the same way. For gold = 75.25: Floor(75.25 / 60) = 1 gives the
        // minute text "1"; 75.25 % 60 = 15.25 floors to the second text "15".
        float num60 = 0;
        float num1000 = 0;

        num60 = Mathf.Floor(gold / 60);
        // This keeps the whole minutes inside the product, but they only add multiples of 100,
        // which the % 100 below discards. For 75.25: (75.25 - 15) * 100 = 6025, and 6025 % 100 =
        // 25, giving the field "25". The field therefore holds hundredths, matching Changed's
        // milli / 100.
        num1000 = (gold - Mathf.Floor(gold % 60)) * 100;
        goldMinute.text = num60.ToString("0");
        goldSecond.text = Mathf.Floor(gold % 60).ToString("00");
        goldMillisecond.text = (num1000 % 100).ToString("00");

        num60 = Mathf.Floor(silver / 60);
        num1000 = (silver - Mathf.Floor(silver % 60)) * 100;
        silverMinute.text = num60.ToString("0");
        silverSecond.text = Mathf.Floor(silver % 60).ToString("00");
        silverMillisecond.text = (num1000 % 100).ToString("00");

        num60 = Mathf.Floor(bronze / 60);
        num1000 = (bronze - Mathf.Floor(bronze % 60)) * 100;
        bronzeMinute.text = num60.ToString("0");
        bronzeSecond.text = Mathf.Floor(bronze % 60).ToString("00");
        bronzeMillisecond.text = (num1000 % 100).ToString("00");
    }

    public void Changed(string change) {
        // An empty field counts as 0; any other text goes straight to float.Parse.
        float minute = goldMinute.text == "" ? 0 : float.Parse(goldMinute.text);
        float second = goldSecond.text == "" ? 0 : float.Parse(goldSecond.text);
        float milli = goldMillisecond.text == "" ? 0 : float.Parse(goldMillisecond.text);
        // Total in seconds, for example 1 minute, 5 seconds and 50 in the last field gives 60 + 5
        // + 0.5 = 65.5.
        goldTime = (minute * 60) + second + (milli / 100);
        // Anything under one second, including all-empty fields, is rejected.
        if (goldTime < 1) {
            goldValid = false;
            goldTip.text = "<color=#FF6>(Too Low)";
            goldTip.color = colorInvalid;
        }
        else if (goldTime > float.MaxValue) {
            // A finite float can never exceed float.MaxValue, so this branch is taken only for an
            // infinite total, such as when minute * 60 overflows.
            goldValid = false;
            goldTip.text = "<color=#FF6>(Too High)";
            goldTip.color = colorInvalid;
        }
        else {
            goldValid = true;
            goldTip.text = "";
        }
        // Silver and bronze below repeat gold's parse-and-check steps on their own fields.
        minute = silverMinute.text == "" ? 0 : float.Parse(silverMinute.text);
        second = silverSecond.text == "" ? 0 : float.Parse(silverSecond.text);
        milli = silverMillisecond.text == "" ? 0 : float.Parse(silverMillisecond.text);
        silverTime = (minute * 60) + second + (milli / 100);
        if (silverTime < 1) {
            silverValid = false;
            silverTip.text = "<color=#FF6>(Too Low)";
            silverTip.color = colorInvalid;
        }
        else if (silverTime > float.MaxValue) {
            silverValid = false;
            silverTip.text = "<color=#FF6>(Too High)";
            silverTip.color = colorInvalid;
        }
        else {
            silverValid = true;
            silverTip.text = "";
        }

        minute = bronzeMinute.text == "" ? 0 : float.Parse(bronzeMinute.text);
        second = bronzeSecond.text == "" ? 0 : float.Parse(bronzeSecond.text);
        milli = bronzeMillisecond.text == "" ? 0 : float.Parse(bronzeMillisecond.text);
        bronzeTime = (minute * 60) + second + (milli / 100);
        if (bronzeTime < 1) {
            bronzeValid = false;
            bronzeTip.text = "<color=#FF6>(Too Low)";
            bronzeTip.color = colorInvalid;
        }
        else if (bronzeTime > float.MaxValue) {
            bronzeValid = false;
            bronzeTip.text = "<color=#FF6>(Too High)";
            bronzeTip.color = colorInvalid;
        }
        else {
            bronzeValid = true;
            bronzeTip.text = "";
        }


        // Set all valid or invalid...
        allGood = false;
        // The order is checked only once all three medals pass their own limits.
        if (goldValid && silverValid && bronzeValid) {
            // Gold must be strictly faster than silver, and silver strictly faster than bronze.
            // Equal times fail.
            if (goldTime < silverTime && silverTime < bronzeTime) {
                // Example that passes: gold 50, silver 60, bronze 70. With gold 60 and silver 60,
                // allGood stays false.
                allGood = true;
                allTip.text = "";

                goldMinute.image.color = colorValid;
                goldSecond.image.color = colorValid;
                goldMillisecond.image.color = colorValid;

                silverMinute.image.color = colorValid;
                silverSecond.image.color = colorValid;
                silverMillisecond.image.color = colorValid;

                bronzeMinute.image.color = colorValid;
                bronzeSecond.image.color = colorValid;
                bronzeMillisecond.image.color = colorValid;
            }
            else {
                // allGood was already reset to false above, so a failed order blocks OnDisable
                // from saving.
                allTip.text = "<color=#FF6>(Order must be Gold > Silver > Bronze)";
                allTip.color = colorInvalid;
            }
        }
        else {
            // When a single medal is invalid, the overall tip is blanked, and that medal's own tip
            // shows the reason instead.
            allTip.text = "";
        }

    }

    /// <summary>
    /// Each time the panel opens, the author's stored gold, silver and bronze times are passed back
    /// through ChangeAllTo, the same call OnDisable uses to save.
    /// </summary>
    public void OnEnable() {
        central.authorStuff.ChangeAllTo(central.authorStuff.goldAuthor, central.authorStuff.silverAuthor, central.authorStuff.bronzeAuthor);
    }
}
