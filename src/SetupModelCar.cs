using FMODUnity;
using System.Collections.Generic;
using UnityEngine;
using ZeepkistNetworking;

public class SetupModelCar : MonoBehaviour
{
	public PlayerManager manager;

	public bool displayErrorCosmetics;

	public MeshRenderer leftArm;

	public MeshRenderer rightArm;

	public MeshRenderer leftLeg;

	public MeshRenderer rightLeg;

	public SkinnedMeshRenderer character;

	public MeshRenderer soapbox;

	[Header("State 0 Wheels")]
	public MeshRenderer wheelRF;

	public MeshRenderer wheelRR;

	public MeshRenderer wheelLF;

	public MeshRenderer wheelLR;

	[Header("State 1 Wheels (Soap)")]
	public MeshRenderer wheelRF_soapy;

	public MeshRenderer wheelRR_soapy;

	public MeshRenderer wheelLF_soapy;

	public MeshRenderer wheelLR_soapy;

	[Header("State 2 Offroad Wheels")]
	public MeshRenderer offroadWheelRF;

	public MeshRenderer offroadWheelRR;

	public MeshRenderer offroadWheelLF;

	public MeshRenderer offroadWheelLR;

	[Header("State 3 Paraglider")]
	public MeshRenderer gliderA_rend;

	public MeshFilter gliderA_mesh;

	public MeshRenderer gliderB_rend;

	public MeshFilter gliderB_mesh;

	public List<MeshRenderer> suspension;

	public Transform hatParent;

	public HatValues theHat;

	public HatValues theGlasses;

	public int characterOnlyPlayerNum;

	public Transform auxObjects;

	/// <summary>
	/// The cosmetics worn on this model, one entry per slot.
	/// </summary>
	public List<ActiveCosmetic> activeStuff = new List<ActiveCosmetic>();

	[System.Serializable]
	public class ActiveCosmetic
	{
		public CosmeticInstance cosmeticInstance;
	}

	public void Awake()
	{
		if (GameMaster.isReplay)
		{
			this.characterOnlyPlayerNum = 0;
		}
	}

	/// <summary>
	/// Players 1, 2, 3 and so on use layers 12, 13, 14 and so on, one layer each; player 0 keeps
	/// the default layers.
	/// </summary>
	public void Start()
	{
		if (this.manager.playerNumber > 0)
		{
			int layer = 12 + this.manager.playerNumber - 1;
			this.SetLayerRecursively(this.hatParent.gameObject, layer);
			this.SetLayerRecursively(this.soapbox.gameObject, layer);
		}
	}

	/// <summary>
	/// Inactive children are skipped, and their subtrees keep their old layer.
	/// </summary>
	public void SetLayerRecursively(GameObject obj, int layer)
	{
		obj.layer = layer;
		foreach (object obj2 in obj.transform)
		{
			Transform transform = (Transform)obj2;
			if (transform.gameObject.activeInHierarchy)
			{
				this.SetLayerRecursively(transform.gameObject, layer);
			}
		}
	}

	/// <summary>
	/// Replaces the objects under auxObjects with a copy of the soapbox's aux objects, when doAux;
	/// disableParticles stops their particles.
	/// </summary>
	public void SetupAuxObjects(Object_Soapbox soapbox, bool doAux, bool isOnlineGhost, bool disableParticles)
    {
		foreach (Transform old in this.auxObjects)
		{
			Destroy(old.gameObject);
		}
		if (!doAux || soapbox == null || soapbox.auxiliaryObjectsBase == null)
		{
			return;
		}
		GameObject aux = Instantiate<GameObject>(soapbox.auxiliaryObjectsBase, this.auxObjects);
		aux.SetActive(true);
		if (disableParticles)
		{
			foreach (ParticleSystem particles in aux.GetComponentsInChildren<ParticleSystem>())
			{
				particles.Stop();
			}
		}
	}

	public bool IsParagliderActive()
	{
		// Glider state is read back from suspension[0]'s position, so it must match the exact
		// value EnableParaglider writes.
		return this.suspension[0].transform.localPosition == new Vector3(0f, 0.012f, -0.0758f);
	}

	public void SetupParaglider(Object_Paraglider paragliderObject)
	{
		if (paragliderObject != null)
		{
            this.EnableParaglider();
		}
		else
		{
            this.DisableParaglider();
		}
	}

	/// <summary>
	/// suspension needs at least six entries. Indices 0 to 2 and 3 to 5 receive the same pair of
	/// positions.
	/// </summary>
	public void EnableParaglider()
	{
		this.suspension[0].transform.localPosition = new Vector3(0f, 0.012f, -0.0758f);
		this.suspension[1].transform.localPosition = new Vector3(-0.01110157f, -0.0453f, -0.0758f);
		this.suspension[2].transform.localPosition = new Vector3(0.01110157f, -0.0453f, -0.0758f);
		this.suspension[3].transform.localPosition = new Vector3(0f, 0.012f, -0.0758f);
		this.suspension[4].transform.localPosition = new Vector3(-0.01110157f, -0.0453f, -0.0758f);
		this.suspension[5].transform.localPosition = new Vector3(0.01110157f, -0.0453f, -0.0758f);
    }

	/// <summary>
	/// Entry 0 keeps the same y as in the glider state but moves back to z -0.02, so
	/// IsParagliderActive reports false afterwards.
	/// </summary>
	public void DisableParaglider()
	{
		this.suspension[0].transform.localPosition = new Vector3(0f, 0.012f, -0.02f);
		this.suspension[1].transform.localPosition = new Vector3(0f, 0f, -0.02f);
		this.suspension[2].transform.localPosition = new Vector3(0.01110157f, 0f, -0.02f);
		this.suspension[3].transform.localPosition = new Vector3(0f, 0.012f, -0.02f);
		this.suspension[4].transform.localPosition = new Vector3(0f, 0f, -0.02f);
		this.suspension[5].transform.localPosition = new Vector3(0.01110157f, 0f, -0.02f);

    }

	/// <summary>
	/// The setup of the old character creator: a soapbox, a hat and one colour for the whole skin.
	/// </summary>
	public void DoCarSetupOldCharacterCreator(Object_Soapbox newZeepkist, HatValues newHat, CosmeticColor newColor, bool doLights, bool isOnlineGhost, bool disableParticles)
    {
		this.DoCarSetup(new CosmeticsV16
		{
			zeepkist = newZeepkist,
			hat = newHat,
			color_body = newColor,
			color_leftArm = newColor,
			color_rightArm = newColor,
			color_leftLeg = newColor,
			color_rightLeg = newColor
		}, doLights, isOnlineGhost, disableParticles);
    }

	/// <summary>
	/// Dresses the model in the cosmetics: the soapbox with its aux objects, the wheels, the glider,
	/// the hat and glasses and the colour of the body and each limb. Error cosmetics give way to
	/// their stand-ins unless displayErrorCosmetics is set; an empty soapbox, wheel or colour slot
	/// leaves the model's part as it is. Each slot's item is kept in activeStuff.
	/// </summary>
	public void DoCarSetup(CosmeticsV16 cosmetics, bool doLights, bool isOnlineGhost, bool disableParticles)
	{
		if (!this.displayErrorCosmetics)
		{
			cosmetics = cosmetics.GetNonErrorObjectCosmetics();
		}
		if (cosmetics.zeepkist != null)
		{
			cosmetics.zeepkist.ApplySoapboxWithoutAnimation(this, false);
			this.SetupAuxObjects(cosmetics.zeepkist, true, isOnlineGhost, disableParticles);
		}
		this.SetActiveCosmetic(this.Worn(cosmetics.zeepkist), ApplyCosmeticToEnum.Zeepkist);
		this.SetupWheels(cosmetics.frontwheels, this.wheelLF, this.wheelRF, ApplyCosmeticToEnum.FrontWheels);
		this.SetupWheels(cosmetics.rearwheels, this.wheelLR, this.wheelRR, ApplyCosmeticToEnum.RearWheels);
		Object_Paraglider glider = cosmetics.GetParaglider();
		if (glider != null)
		{
			Object_Soapbox.SetModel(this.gliderA_rend, glider.gliderModel, glider.gliderMesh);
			Object_Soapbox.SetModel(this.gliderB_rend, glider.wireModel, glider.wireMesh);
		}
		this.SetActiveCosmetic(this.Worn(cosmetics.paraglider), ApplyCosmeticToEnum.Paraglider);
		this.PutHatOn(cosmetics.hat, true);
		this.PutHatOn(cosmetics.glasses, false);
		this.SetupColor(cosmetics.color_body, this.character, ApplyCosmeticToEnum.ColorBody);
		this.SetupColor(cosmetics.color_leftArm, this.leftArm, ApplyCosmeticToEnum.ColorLeftArm);
		this.SetupColor(cosmetics.color_rightArm, this.rightArm, ApplyCosmeticToEnum.ColorRightArm);
		this.SetupColor(cosmetics.color_leftLeg, this.leftLeg, ApplyCosmeticToEnum.ColorLeftLeg);
		this.SetupColor(cosmetics.color_rightLeg, this.rightLeg, ApplyCosmeticToEnum.ColorRightLeg);
		this.SetActiveCosmetic(this.Worn(cosmetics.horn), ApplyCosmeticToEnum.Horn);
	}

	/// <summary>
	/// The right wheel takes the unmirrored model when the wheel has one and asks for it.
	/// </summary>
	private void SetupWheels(Object_Wheel wheel, MeshRenderer left, MeshRenderer right, ApplyCosmeticToEnum slot)
	{
		if (wheel != null)
		{
			bool unmirrored = wheel.dontMirrorRightWheel && wheel.optional_RightWheelModel_notMirrored != null;
			Object_Soapbox.SetModel(left, wheel.wheelModel, wheel.wheelMesh);
			Object_Soapbox.SetModel(right, unmirrored ? wheel.optional_RightWheelModel_notMirrored : wheel.wheelModel,
				unmirrored ? wheel.optional_RightWheelMesh_notMirrored : wheel.wheelMesh);
		}
		this.SetActiveCosmetic(this.Worn(wheel), slot);
	}

	private void SetupColor(CosmeticColor color, Renderer part, ApplyCosmeticToEnum slot)
	{
		if (color != null)
		{
			color.ApplyColorToCar(part, false);
		}
		this.SetActiveCosmetic(this.Worn(color), slot);
	}

	/// <summary>
	/// An inactive copy of the item under this model that remembers the item as its original.
	/// </summary>
	private CosmeticItemBase Worn(CosmeticItemBase item)
	{
		if (item == null)
		{
			return null;
		}
		CosmeticItemBase copy = Instantiate<CosmeticItemBase>(item, base.transform);
		copy.item = item;
		copy.gameObject.SetActive(false);
		return copy;
	}

	public void OverrideSoapboxColor(Material[] colors)
    {
		this.soapbox.sharedMaterials = colors;
	}

	public void ApplyCar(CarValues car)
	{
		car.ApplySoapboxWithoutAnimation(this, false);
		this.SetActiveCosmetic(car, ApplyCosmeticToEnum.Zeepkist);
	}

	/// <summary>
	/// Wears a clone of the hat under hatParent, in the hat slot, or in the glasses slot when asHat
	/// is false; a null hat only takes the old one off.
	/// </summary>
	public void PutHatOn(HatValues hat, bool asHat)
	{
		HatValues old = asHat ? this.theHat : this.theGlasses;
		if (old != null && old.transform.parent == this.hatParent)
		{
			Destroy(old.gameObject);
		}
		HatValues worn = null;
		if (hat != null)
		{
			worn = Instantiate<HatValues>(hat, this.hatParent);
			worn.item = (hat.item != null) ? hat.item : hat;
			worn.gameObject.SetActive(true);
			worn.transform.localPosition = Vector3.zero;
			worn.transform.localRotation = Quaternion.identity;
			if (worn.lockRenderer != null)
			{
				worn.lockRenderer.enabled = false;
			}
		}
		if (asHat)
		{
			this.theHat = worn;
		}
		else
		{
			this.theGlasses = worn;
		}
		this.SetActiveCosmetic(worn, asHat ? ApplyCosmeticToEnum.Hat : ApplyCosmeticToEnum.Glasses);
	}

	/// <summary>
	/// Keeps worn as the slot's item; a copy that stood there before is destroyed.
	/// </summary>
	private void SetActiveCosmetic(CosmeticItemBase worn, ApplyCosmeticToEnum slot)
	{
		foreach (ActiveCosmetic old in this.activeStuff.FindAll((ActiveCosmetic a) => a.cosmeticInstance.whereCanThisCosmeticBeApplied[0] == slot))
		{
			if (old.cosmeticInstance.cosmeticItem != null && old.cosmeticInstance.cosmeticItem.transform.parent == base.transform)
			{
				Destroy(old.cosmeticInstance.cosmeticItem.gameObject);
			}
		}
		this.activeStuff.RemoveAll((ActiveCosmetic a) => a.cosmeticInstance.whereCanThisCosmeticBeApplied[0] == slot);
		if (worn != null)
		{
			this.activeStuff.Add(new ActiveCosmetic
			{
				cosmeticInstance = new CosmeticInstance
				{
					cosmeticItem = worn,
					whereCanThisCosmeticBeApplied = new ApplyCosmeticToEnum[] { slot }
				}
			});
		}
	}
}
