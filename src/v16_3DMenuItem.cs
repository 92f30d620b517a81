/*
 * A menu entry that pairs a UI RectTransform with a 3D preview of one cosmetic. SetupCosmetic
 * activates and fills the preview that matches the item's type. Update rescales that preview every
 * frame from the LayoutElement's preferred height, measured against the scale captured once in
 * Start. Hovering enlarges the entry, marks it as the only selected one among its siblings and
 * changes its sibling order.
 */
using TMPro;
using ZeepkistNetworking;
using UnityEngine;
using UnityEngine.UI;

public class v16_3DMenuItem : MonoBehaviour
{
	public GenericButton button;

	public Image currentCosmeticIsCurrent;

	public RectTransform uiItem;

	public Transform threeDtransform;

	public GameObject folderIcon;

	public TextMeshProUGUI debugText;

	public Image imageInsteadOfText;

	public bool isSelected;

	public string overrideHornText;

	[Header("Contens")]
	public Transform objectsActually;

	public SetupModelCar setupCarScript;

	public SetupModelHat setupHatScript;

	public SetupWheel setupWheelScript;

	public MeshRenderer colorBall;

	public SetupParaglider gliderScript;

	public SetupHorn hornThing;

	/// <summary>
	/// Scale multiplier per unit of preferred height.
	/// </summary>
	[Header("scale = ui.height * ratio * 0.01f")]
	public float scaleToHeigthRatio;

	public float objectScaleMultiplier;

	/// <summary>
	/// Guards the one-time capture of the base scale and rotation, so that later scaling multiplies
	/// the original values and not already-scaled ones.
	/// </summary>
	public bool didSetup;

	public Vector3 baseObjectScale;

	public Vector3 baseObjectRotation;

	public void Start()
	{
		if (!this.didSetup)
		{
			this.baseObjectScale = this.objectsActually.localScale;
			this.baseObjectRotation = this.objectsActually.localEulerAngles;
			this.didSetup = true;
		}
	}

	public void Update()
	{
		this.UpdateScale();
	}

	public void UpdateScale()
	{
		// The UI item is made square, with its width set to the preferred height.
		this.uiItem.sizeDelta = new Vector2(this.uiItem.GetComponent<LayoutElement>().preferredHeight, this.uiItem.GetComponent<LayoutElement>().preferredHeight);
		// With a preferred height of 100, a ratio of 2 and a multiplier of 1.5, scale is 100 × 2 ×
		// 0.01 × 1.5 = 3, three times the base scale.
		float scale = this.uiItem.GetComponent<LayoutElement>().preferredHeight * this.scaleToHeigthRatio * 0.01f * this.objectScaleMultiplier;
		// Only the first preview script present is handled. The car also gets 20 degrees of extra
		// yaw, and the colour ball is not scaled here.
		if (this.setupCarScript != null)
		{
			Vector3 eulerAngles = this.baseObjectRotation;
			this.objectsActually.localScale = this.baseObjectScale * scale;
			eulerAngles.y += 20f;
			this.objectsActually.localEulerAngles = eulerAngles;
		}
		else if (this.setupHatScript != null)
		{
			this.objectsActually.localScale = this.baseObjectScale * scale;
			this.objectsActually.localEulerAngles = this.baseObjectRotation;
		}
		else if (this.setupWheelScript != null)
		{
			this.objectsActually.localScale = this.baseObjectScale * scale;
			this.objectsActually.localEulerAngles = this.baseObjectRotation;
		}
		else if (this.gliderScript != null)
		{
			this.objectsActually.localScale = this.baseObjectScale * scale;
			this.objectsActually.localEulerAngles = this.baseObjectRotation;
		}
		else if (this.hornThing != null)
		{
			this.objectsActually.localScale = this.baseObjectScale * scale;
			this.objectsActually.localEulerAngles = this.baseObjectRotation;
		}
	}

	public void HoverTrue()
	{
		// Every v16_3DMenuItem under the UI item's parent is deselected, this one included, before
		// this one is marked.
		v16_3DMenuItem[] componentsInChildren = (this.uiItem.transform.parent as RectTransform).GetComponentsInChildren<v16_3DMenuItem>();
		for (int i = 0; i < componentsInChildren.Length; i++)
		{
			componentsInChildren[i].isSelected = false;
		}
		// The 1.2 scale goes on this GameObject, not on uiItem.
		this.gameObject.transform.localScale = new Vector3(1.2f, 1.2f, 1.2f);
		this.isSelected = true;
		// A higher sibling index draws the UI item after its siblings, on top of them.
		this.uiItem.SetSiblingIndex(500);
	}

	public void HoverFalse()
	{
		this.gameObject.transform.localScale = new Vector3(1f, 1f, 1f);
		this.isSelected = false;
		if (this.folderIcon != null && this.folderIcon.activeSelf)
		{
			// On unhover, only entries showing a folder icon are moved, to 1002; other entries
			// keep their place.
			this.uiItem.SetSiblingIndex(1002);
		}
	}

	public void DisableOtherCosmetics()
	{
		this.currentCosmeticIsCurrent.enabled = false;
	}

	/// <summary>
	/// Hides only the first preview found, in the order wheel, glider, car, hat, horn, colour ball.
	/// </summary>
	public void Clear()
	{
		if (this.setupWheelScript != null)
		{
			this.setupWheelScript.gameObject.SetActive(false);
			return;
		}
		if (this.gliderScript != null)
		{
			this.gliderScript.gameObject.SetActive(false);
			return;
		}
		if (this.setupCarScript != null)
		{
			this.setupCarScript.gameObject.SetActive(false);
			return;
		}
		if (this.setupHatScript != null)
		{
			this.setupHatScript.gameObject.SetActive(false);
			return;
		}
		if (this.hornThing != null)
		{
			this.hornThing.gameObject.SetActive(false);
			return;
		}
		if (this.colorBall != null)
		{
			this.colorBall.gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// Selects a preview by CosmeticItemType. If the item does not cast to the matching values
	/// class, nothing is shown. Colour and horn entries also write their name to the debug text and
	/// to the button's first line.
	/// </summary>
	public void SetupCosmetic(CosmeticItemBase item, int index, bool isCurrent, bool isCosmetic)
	{
		CosmeticItemType cosmeticItemType = item.CosmeticItemType;
		if (cosmeticItemType == CosmeticItemType.Zeepkist)
		{
			CarValues carValues = item as CarValues;
			if (carValues != null)
			{
				this.setupCarScript.gameObject.SetActive(true);
				this.setupCarScript.ApplyCar(carValues);
			}
		}
		else if (cosmeticItemType == CosmeticItemType.Hat)
		{
			HatValues hatValues = item as HatValues;
			if (hatValues != null)
			{
				this.setupHatScript.gameObject.SetActive(true);
				this.setupHatScript.ApplyHat(hatValues, true, false);
			}
		}
		else if (cosmeticItemType == CosmeticItemType.Wheel)
		{
			WheelValues wheelValues = item as WheelValues;
			if (wheelValues != null)
			{
				this.setupWheelScript.gameObject.SetActive(true);
				this.setupWheelScript.ApplyWheel(wheelValues);
			}
		}
		else if (cosmeticItemType == CosmeticItemType.Color)
		{
			CosmeticColor cosmeticColor = item as CosmeticColor;
			if (cosmeticColor != null)
			{
				this.colorBall.gameObject.SetActive(true);
				cosmeticColor.ApplyColorToCar(this.colorBall, true);
				if (this.debugText != null)
				{
					this.debugText.text = cosmeticColor.Name;
				}
				if (this.button != null)
				{
					this.button.Line1Override = cosmeticColor.Name;
				}
			}
		}
		else if (cosmeticItemType == CosmeticItemType.Paraglider)
		{
			ParagliderValues paragliderValues = item as ParagliderValues;
			if (paragliderValues != null)
			{
				this.gliderScript.gameObject.SetActive(true);
				this.gliderScript.ApplyGlider(paragliderValues);
			}
		}
		else if (cosmeticItemType == CosmeticItemType.Horn)
		{
			Cosmetic_HornValues cosmetic_HornValues = item as Cosmetic_HornValues;
			if (cosmetic_HornValues != null)
			{
				this.hornThing.gameObject.SetActive(true);
				this.hornThing.ApplyHorn(cosmetic_HornValues);
				if (this.debugText != null)
				{
					// The horn's shown name is its localized translation key, not a raw name.
					this.debugText.text = Localization.Get(cosmetic_HornValues.name_translation, false);
				}
				if (this.button != null)
				{
					this.button.Line1Override = Localization.Get(cosmetic_HornValues.name_translation, false);
				}
			}
		}
		// The current marker is shown only when isCurrent is true and CosmeticsManager does not
		// report the item as unsheathed for this index. index and isCosmetic are used only here.
		this.currentCosmeticIsCurrent.gameObject.SetActive(isCurrent && !CosmeticsManager.CosmeticIsUnsheathed(index, isCosmetic));
	}
}
