/*
 * Shows a single cosmetic item in 3D beside a UI element, sized to that element's height. Awake
 * records the contents' base scale once, and Update rescales the contents from that base every
 * frame. SetupCosmetic hides all six model slots through Clear. It then turns on the one slot
 * matching the item's type and hands the item to that slot's setup script.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShowoffObjectHolderHelper : MonoBehaviour
{
    [Header("Assign These")]
    public RectTransform uiItem_parent_parent;

    public Transform threeDtransform_parent;

    public Transform objectHolderTwo;

    public Transform lerpTarget;

    [Header("Contents")]
    public Transform objectsActually;

    public SetupModelCar setupCarScript;

    public SetupModelHat setupHatScript;

    public SetupWheel setupWheelScript;

    public MeshRenderer colorBall;

    public SetupParaglider gliderScript;

    public SetupHorn hornThing;

    [Header("scale = ui.height * ratio * 0.01f")]
    public float scaleToHeigthRatio;

    public bool didSetup;

    public Vector3 baseObjectScale;

    /// <summary>
    /// The base scale is taken once, so the scaling never compounds.
    /// </summary>
    public void Awake()
    {
        if (!didSetup)
        {
            baseObjectScale = objectsActually.localScale;
            didSetup = true;
        }
    }

    public void Update()
    {
        // Worked: a rect height of 200 and a ratio of 0.5 give 200 × 0.5 × 0.01 = 1, so the base
        // scale is kept; GetFOVMultiplier returns 1 and does not change it.
        float scale = uiItem_parent_parent.rect.height * scaleToHeigthRatio * 0.01f * GetFOVMultiplier();
        objectsActually.localScale = baseObjectScale * scale;
    }

    /// <summary>
    /// Hides every model slot.
    /// </summary>
    public void Clear()
    {
        setupCarScript.gameObject.SetActive(false);
        setupHatScript.gameObject.SetActive(false);
        setupWheelScript.gameObject.SetActive(false);
        colorBall.gameObject.SetActive(false);
        gliderScript.gameObject.SetActive(false);
        hornThing.gameObject.SetActive(false);
    }

    public float GetFOVMultiplier()
    {
        return 1f;
    }

    /// <summary>
    /// Shows the item in the model slot of its kind, the others hidden.
    /// </summary>
    public void SetupCosmetic(CosmeticItemBase item)
    {
        // Clear runs first so that only one slot shows; an item of none of these types leaves
        // every slot hidden.
        Clear();
        if (item is Object_Soapbox soapbox)
        {
            setupCarScript.gameObject.SetActive(true);
            soapbox.ApplySoapboxWithoutAnimation(setupCarScript, true);
        }
        else if (item is HatValues hat)
        {
            setupHatScript.gameObject.SetActive(true);
            // The lock stays hidden, and the hat is raised by its displayOffset.
            setupHatScript.ApplyHat(hat, false, true);
        }
        else if (item is Object_Wheel wheel)
        {
            setupWheelScript.gameObject.SetActive(true);
            setupWheelScript.SetupTheWheel(wheel);
        }
        else if (item is CosmeticColor color)
        {
            colorBall.gameObject.SetActive(true);
            // A colour item is shown painted on the ball.
            color.ApplyColorToCar(colorBall, true);
        }
        else if (item is Object_Paraglider glider)
        {
            gliderScript.gameObject.SetActive(true);
            gliderScript.SetupParagliderThing(glider);
        }
        else if (item is Object_Horn horn)
        {
            hornThing.gameObject.SetActive(true);
            // The horn's item name becomes its label, in white.
            hornThing.SetupHornThing(horn, horn.itemName, Color.white);
        }
    }
}
