/*
 * ResetApenstaartje sets the apenstaartje image back to white and clears the rotator's
 * alwaysFullSpeed flag, returning both to a default look.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using ZeepkistNetworking;

public class OnlineLoadingInfoPanel : MonoBehaviour
{
    public Image apenstaartje;
    public TextMeshProUGUI infoMsg;
    public RotateLocalAxis axisRotator;

    [System.Runtime.CompilerServices.MethodImpl(
        System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void ResetApenstaartje()
    {
        apenstaartje.color = Color.white;
        axisRotator.alwaysFullSpeed = false;
    }
}
