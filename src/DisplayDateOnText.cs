/*
 * Declares a date text field and an int previousSecond field, but defines no behaviour.
 */
using UnityEngine;
using TMPro;

public class DisplayDateOnText : MonoBehaviour
{
    public TextMeshProUGUI dateLine;
    public int previousSecond;
}
