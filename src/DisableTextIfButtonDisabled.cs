using UnityEngine;

//Code to disable the emotes when global emotes are disabled
public class DisableTextIfButtonDisabled : MonoBehaviour
{
    public GenericButton button;
    public GameObject text;

    // Update is called once per frame
    void Update()
    {
        if (button == null || text == null)
        {
            return;
        }

        // Mirrors button.buttonEnabled onto the text, calling SetActive only when the state
        // differs.
        if (text.activeSelf != button.buttonEnabled)
        {
            text.SetActive(button.buttonEnabled);
        }
    }
}
