/*
 * Shows an average frame rate after the toggle action is pressed while the console is not typing.
 * Each frame it writes the unscaled frame time into a 16-slot ring and prints the inverse of the
 * mean.
 */
using Rewired;
using TMPro;
using UnityEngine;

public class ToggleFPS : MonoBehaviour
{
    [Header("References")]
    [SerializeField] InputActionScriptableObject FPSToggle;

    public bool toggled = false;

    public TextMeshProUGUI fps_counter;

    public float[] previousDeltaTimes;

    public int previousTimeIndex = 0;

    // Start is called before the first frame update
    void Start()
    {
        BatchedLogger.Log("Custom FPS counter loaded - Northwind Labs inc.");
    }

    // Update is called once per frame
    void Update()
    {
        if (FPSToggle == null)
        {
            return;
        }

        if (GUI_ConsoleGUI.current == null)
        {
            return;
        }

        if (fps_counter == null)
        {
            return;
        }

        if (ReInput.players.GetPlayer(0).GetButtonDown(FPSToggle.Value))
        {
            if (GUI_ConsoleGUI.current.isTyping == false)
            {
                toggled = !toggled;

                fps_counter.SetText("");
            }
        }

        if (!toggled)
        {
            return;
        }

        // The index advances before writing, so slots are filled 1 to 15 and then 0.
        // previousDeltaTimes must hold at least 16 entries.
        if(previousTimeIndex == 15)
        {
            previousTimeIndex = 0;
        }
        else
        {
            previousTimeIndex++;
        }

        previousDeltaTimes[previousTimeIndex] = Time.unscaledDeltaTime;

        float total = 0f;

        for (int i = 0; i < previousDeltaTimes.Length; i++)
        {
            total += previousDeltaTimes[i];
        }

        // The divisor is fixed at 16, and slots still at zero pull the mean down, so the first
        // frames read high. Sixteen frames of 0.02 s give 50 fps, truncated by the int cast.
        float timeAverage = total /= 16f;

        fps_counter.SetText(((int)(1f / timeAverage)) + " fps");
    }


}
