/*
 * UI references for one sensitivity setting row: its label, value text and slider.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class InputSensitivitySettingElement : MonoBehaviour
{
    [Header("References")]
    [SerializeField] public TMP_Text ValueText;
    [SerializeField] public TMP_Text Label;
    [SerializeField] public Slider Slider;
}
