using UnityEngine;

/// <summary>
/// The colour menu of the garage; it edits the car shown there.
/// </summary>
public class CarColorMenu : MonoBehaviour
{
    public SetupModelCar startGameCarInGarage;
}
