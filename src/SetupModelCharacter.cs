using System.Collections.Generic;
using FMODUnity;
using UnityEngine;

/// <summary>
/// Holds the renderers and hat anchor for a character model.
/// </summary>
public class SetupModelCharacter : MonoBehaviour
{
	public PlayerManager manager;

	public List<MeshRenderer> limbs;

	public SkinnedMeshRenderer character;

	public MeshRenderer soapbox;

	public Transform hatParent;

	public GameObject theHat;

	public void Awake()
	{
	}

	/// <summary>
	/// Shows the soapbox's body model, a copy of the hat under hatParent in place of the old one,
	/// and the colour on the character and its limbs; a null part is left as it is.
	/// </summary>
	public void DoCarSetup(Object_Soapbox newZeepkist, HatValues newHat, CosmeticColor newColor)
	{
		if (newZeepkist != null)
		{
			Object_Soapbox.SetModel(this.soapbox, newZeepkist.soapboxModel, newZeepkist.soapboxModelMesh);
		}
		if (newHat != null)
		{
			if (this.theHat != null)
			{
				Destroy(this.theHat);
			}
			this.theHat = Instantiate<GameObject>(newHat.gameObject, this.hatParent);
			this.theHat.SetActive(true);
			this.theHat.transform.localPosition = Vector3.zero;
		}
		if (newColor != null)
		{
			newColor.ApplyColorToCar(this.character, false);
			foreach (MeshRenderer limb in this.limbs)
			{
				newColor.ApplyColorToCar(limb, false);
			}
		}
	}
}
