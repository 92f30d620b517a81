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

    /// <summary>
    /// The header gives the intended scale formula; with a ratio of 2 and a UI height of 100, the
    /// scale is 2.
    /// </summary>
    [Header("scale = ui.height * ratio * 0.01f")]
    public float scaleToHeigthRatio;

    public bool didSetup;

    public Vector3 baseObjectScale;

    public void Awake()
    {
    }

    public void Update()
    {
    }

    public void Clear()
    {
    }

    /// <summary>
    /// Always 1, so any scale multiplied by it stays the same.
    /// </summary>
    public float GetFOVMultiplier()
    {
        return 1f;
    }

    /// <summary>
    /// The method has no body, so nothing is shown yet.
    /// </summary>
    public void SetupCosmetic(CosmeticItemBase item)
    {
    }
}
