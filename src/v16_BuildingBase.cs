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

    [Header("Animation")]
    public Animator anim;
    public bool isSpinning;
    public bool animatingIn;
    /// <summary>
    /// Speed of the move in or out, set by the building on the map: positive moves in.
    /// </summary>
    public float animTranslation;
    /// <summary>
    /// Map building that created this one.
    /// </summary>
    public v16_AdventureBuilding origin;
    public float openTime = 0.5f;

    /// <summary>
    /// Grows the building from nothing to its own size over openTime seconds.
    /// </summary>
    public System.Collections.IEnumerator Animate_Open()
    {
        Vector3 size = transform.localScale;
        for (float t = 0f; t < 1f; t += Time.deltaTime / openTime)
        {
            transform.localScale = size * t;
            yield return null;
        }
        transform.localScale = size;
    }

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
