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
    /// Both setup methods have no body, so calling them changes nothing.
    /// </summary>
    public void DoCharacterSetup(CosmeticsV16 cosmetics)
    {
	}

	public void DoCharacterSetupSkinOnly(CosmeticColor skinColor)
    {

    }
}
