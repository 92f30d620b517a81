/*
 * Labels a pressable setting and wires its child GenericButton so that a click raises OnPressed
 * and then calls PopOffLiteScroll on the parent Page.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using TMPro;

/*
 * Setting class that can be pressed
 */
public class ButtonSettingElement : MonoBehaviour
{
    [Header("References")]
    [SerializeField] public TMP_Text ButtonText;

    public UnityEvent OnPressed;

    public void Setup(string label)
    {
        ButtonText.text = label;

        GenericButton button = GetComponentInChildren<GenericButton>();
        // Each Setup call adds another pair of listeners.
        button.onClick.AddListener(() => Press());
        button.onClick.AddListener(() => GetComponentInParent<Page>().PopOffLiteScroll());
    }

    // Trigger
    public void Press()
    {
        // Trigger press
        OnPressed.Invoke();
    }
}
