/*
 * Holds a player manager and a localization manager reference, nothing more.
 */
using UnityEngine;
using TMPro;

public class Localization_SetTMP : MonoBehaviour
{
    public PlayerManager manager = new PlayerManager();  
    public LocalizationManager localization;


}
