/*
 * Links a ReadyToReset script with the soapbox setup script.
 */
using UnityEngine;

public class ReadyToResetPointer : MonoBehaviour
{
    public ReadyToReset theScript;
    public SetupCar soapboxSetupScript;
}
