using UnityEngine;

/// <summary>
/// Keeps the level last loaded into the editor and shows or hides the skybox creator.
/// </summary>
public class LEV_ObjectLoader : MonoBehaviour
{
    public LevelScriptableObject latestCanonLoadDEBUG;

    public GameObject skyboxCreator;

    public void SetSkyboxCreatorVisibility(bool enabled)
    {
        skyboxCreator.SetActive(enabled);
    }
}
