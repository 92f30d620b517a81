/*
 * Loads SceneName when any of the listed actions is released.
 */
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.SceneManagement;

public class SwitchSceneOnInputAction : MonoBehaviour
{
    [Header("References")]
    [SerializeField]
    public InputActionScriptableObject[] InputActions;

    [SerializeField]
    public string SceneName;

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Update()
    {
        InputActionScriptableObject[] inputActions = InputActions;
        for (int i = 0; i < inputActions.Length; i++)
        {
            // Reacts to the release of an action, not to the press.
            if (inputActions[i].buttonUp)
            {
                // A release while the target scene is already active ends the check without
                // reloading the scene.
                if (SceneName == SceneManager.GetActiveScene().name)
                {
                    return;
                }
                SceneManager.LoadScene(SceneName);
            }
        }
    }
}
