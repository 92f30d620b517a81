using UnityEngine.SceneManagement;
using UnityEngine;

public class GhostInMachineManager : MonoBehaviour
{
    public PlayerManager manager;

    //Before i switched to OnSceneLoaded for certain objects init i had to wait 1 second for the editor to load before it'd set everything 1 second in rather then at the scene start.
    //I got rid of this really bad coding practice when i figured out how to do currentEditor properly.

    void OnEnable()
    {
    }

    /// <summary>
    /// Has SceneManager.sceneLoaded's signature. A subscription made in OnEnable must be removed in
    /// OnDisable, or the event keeps calling a disabled object.
    /// </summary>
    void OnSceneLoaded(Scene scene, LoadSceneMode mode)
    {
    }

    void Start()
    {
    }

    // OnDisable is called when the MonoBehaviour becomes disabled or inactive.
    void OnDisable()
    {
    }

}
