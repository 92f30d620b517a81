/*
 * Wipes saved progress in Start, shows a countdown message, and has the reset button open the
 * software keyboard while the count is above zero.
 */
using UnityEngine;
using TMPro;
using ZeepkistNetworking;

public class ResetAllProgress : MonoBehaviour
{
    public PlayerManager manager;

    public int amountMoreTimes;
    public TextMeshProUGUI xMoreTimes;
    public SoapboxShowoffSetup showoffSoapbox;

    [System.Runtime.CompilerServices.MethodImpl(
        System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void Awake()
    {
        if (manager == null)
        {
            manager = Camera.main.GetComponentInParent<PlayerManager>();
        }

        // The message is written in Awake, so it shows the count set in the Inspector before Start
        // runs.
        UpdateText();
    }

    [System.Runtime.CompilerServices.MethodImpl(
        System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void Start()
    {
        // The reset screen wipes the progress as it comes up: a blank progression with only the
        // initial cosmetics, saved, and the player wears what it holds.
        ProgressionManager progression = ProgressionManager.Instance;
        // The reset must come before the initial unlocks, and both must come before the save, so
        // the saved data holds the fresh state; the player's cosmetics are then rebuilt from it.
        progression.ResetProgress();
        progression.UnlockInitialCosmetics();
        progression.SaveProgression();
        manager.adventureCosmetics.IDsToCosmetics(progression.GetAdventureCosmetics());
    }

    [System.Runtime.CompilerServices.MethodImpl(
        System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void UpdateText()
    {
        xMoreTimes.text = "Only " + amountMoreTimes + " more times!";
    }

    [System.Runtime.CompilerServices.MethodImpl(
        System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void ResetButton()
    {
        // At zero or below the button does nothing; this method never changes the count.
        if (amountMoreTimes <= 0)
        {
            return;
        }
        var theKeyboard = Settings.GetSoftwareKeyboard();
        theKeyboard.SetKeyboardText("");
        theKeyboard.SetKeyboardOpen(true);
    }
}
