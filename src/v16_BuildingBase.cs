using UnityEngine;
using RoyTheunissen.FMODSyntax;
using UnityEngine.SceneManagement;

/// <summary>
/// Base for adventure buildings. Escape returns to the map through the entrance this building was
/// opened from.
/// </summary>
public class v16_BuildingBase : MonoBehaviour
{
    public AvonturenKaartScript koning;
    public v16_AdventureBuilding entrance;

    [System.Runtime.CompilerServices.MethodImpl(
        System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void CloseBuilding()
    {
        // If the scene has no map script, closing does nothing.
        if (koning)
        {
            koning.BackToMenu(entrance);
        }
    }

    [System.Runtime.CompilerServices.MethodImpl(
        System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void Start()
    {
        koning = FindObjectOfType<AvonturenKaartScript>();
        // Hides the adventure camera's post-processing rig while a building is open. This throws
        // if the scene has no such camera.
        FindObjectOfType<CameraPostProcEffectsAdventure>().transform.parent.
            gameObject.SetActive(false);
    }

    [System.Runtime.CompilerServices.MethodImpl(
        System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            CloseBuilding();
        }
    }
}
