using UnityEngine;

/// <summary>
/// The garage's modify menu, referenced by the start menu.
/// </summary>
public class GarageModifyMenuScript : MonoBehaviour
{
}
