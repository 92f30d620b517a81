using FMODUnity;
using UnityEngine;

/// <summary>
/// Character, limb and hat references for the v16 cosmetics; launcher may be left unassigned.
/// </summary>
public class SetupModelCharacterv16 : MonoBehaviour
{
    public bool displayErrorCosmetics;

    [Header("Character")]
    public SkinnedMeshRenderer character;
    public MeshRenderer leftArm;
    public MeshRenderer rightArm;
    public MeshRenderer leftLeg;
    public MeshRenderer rightLeg;

    [Header("Hat")]
    public Transform hatParent;
    public GameObject theHat;
    public GameObject theGlasses;

    [Header("Optional")]
    public IntroSceneLauncher launcher;
    public SetupModelHat hatModel;
    /// <summary>
    /// Dresses the character in the cosmetics: the colour of the body and each limb, the hat and
    /// the glasses. Error cosmetics give way to their stand-ins unless displayErrorCosmetics is set.
    /// </summary>
    public void DoCharacterSetup(CosmeticsV16 cosmetics)
    {
        if (!displayErrorCosmetics)
        {
            cosmetics = cosmetics.GetNonErrorObjectCosmetics();
        }
        Paint(cosmetics.color_body, character);
        Paint(cosmetics.color_leftArm, leftArm);
        Paint(cosmetics.color_rightArm, rightArm);
        Paint(cosmetics.color_leftLeg, leftLeg);
        Paint(cosmetics.color_rightLeg, rightLeg);
        theHat = Wear(theHat, cosmetics.hat);
        theGlasses = Wear(theGlasses, cosmetics.glasses);
	}

	/// <summary>
	/// One colour for the body and every limb.
	/// </summary>
	public void DoCharacterSetupSkinOnly(CosmeticColor skinColor)
    {
        Paint(skinColor, character);
        Paint(skinColor, leftArm);
        Paint(skinColor, rightArm);
        Paint(skinColor, leftLeg);
        Paint(skinColor, rightLeg);
    }

    private static void Paint(CosmeticColor color, Renderer part)
    {
        if (color != null)
        {
            color.ApplyColorToCar(part, false);
        }
    }

    /// <summary>
    /// Takes off the worn model and puts a copy of the hat under hatParent; a null hat only takes off.
    /// </summary>
    private GameObject Wear(GameObject worn, HatValues hat)
    {
        if (worn != null)
        {
            Destroy(worn);
        }
        if (hat == null)
        {
            return null;
        }
        HatValues copy = Instantiate<HatValues>(hat, hatParent);
        copy.gameObject.SetActive(true);
        copy.transform.localPosition = Vector3.zero;
        copy.transform.localRotation = Quaternion.identity;
        if (copy.lockRenderer != null)
        {
            copy.lockRenderer.enabled = false;
        }
        return copy.gameObject;
    }
}
