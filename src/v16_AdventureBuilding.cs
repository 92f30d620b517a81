/*
 * Turns a map spot into an entrance. Each frame it measures the horizontal distance from this
 * object to the poppetje's sphere and sets isCloseEnoughForInteraction with two thresholds: below
 * dist_visible to enter, above dist_invisible to leave. It spawns a spinning building prefab on
 * approach and sets the building's out-animation on leaving. While near, a press on garages[0]'s
 * player opens the museum or the garage through the koning. DestroyBuilding is also called by
 * AvonturenKaartScript.BackToMenu.
 */
using System;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Rewired;

public class v16_AdventureBuilding : MonoBehaviour
{
	[Header("Required")]
	public AvonturenKaartScript koning;

	public Transform buttonTransform;

	[Header("Building Behavior")]
	public v16_AdventureBuilding.BuildingBehaviorEnum buildingBehavior;

	public bool allowInteraction = true;

	[Header("Building Prefab")]
	public Transform buildingLocation;

	public v16_BuildingBase inWorld_buildingPrefab;

	public v16_BuildingBase currentBuilding;

	[Header("Canvas")]
	public float dist_invisible;

	public float dist_visible;

	public RectTransform canvas;

	public TextMeshProUGUI buildingText;

	public AnimationCurve curve;

	public bool isCloseEnoughForInteraction;

	public void Start()
	{
		if (this.koning == null)
		{
			Debug.LogError("King is null on " + base.gameObject.name + ", destroy script");
			// Without a koning the script removes itself, since Update dereferences the koning
			// every frame.
			UnityEngine.Object.Destroy(this);
			return;
		}
		// The entrance object starts at zero scale.
		base.gameObject.transform.localScale = Vector3.zero;
	}

	public void AnimateCanvas()
	{
		// A building is created only when near with none present, and reset only when far with one
		// present. Unity's bool conversion treats a destroyed building as absent.
		if (!this.isCloseEnoughForInteraction && !this.currentBuilding)
		{
			return;
		}
		if (this.isCloseEnoughForInteraction && !this.currentBuilding)
		{
			this.CreateBuilding();
			return;
		}
		if (!this.isCloseEnoughForInteraction && this.currentBuilding)
		{
			this.DestroyBuilding();
		}
	}

	public void HandleInput()
	{
		if (this.allowInteraction && this.isCloseEnoughForInteraction)
		{
			// skipNextButtonPress is cleared every frame while interaction is possible, before the
			// button is read.
			this.koning.garages[0].player.skipNextButtonPress = false;
			if (this.koning.garages[0].player.GetButtonDown(9))
			{
				if (this.buildingBehavior == v16_AdventureBuilding.BuildingBehaviorEnum.Museum)
				{
					this.koning.OpenBuildingV16();
				}
				if (this.buildingBehavior == v16_AdventureBuilding.BuildingBehaviorEnum.Garage)
				{
					this.koning.OpenGarage();
				}
			}
		}
	}

	public void Update()
	{
		// The sphere is taken at this object's height, so only the horizontal distance counts.
		Vector3 b = new Vector3(this.koning.poppetje.sphereRb.position.x, base.transform.position.y, this.koning.poppetje.sphereRb.position.z);
		// The distance is cut to three decimals, so 4.56789 becomes 4.567. Between the two
		// thresholds the flag keeps its last value.
		if ((float)((int)(Vector3.Distance(base.transform.position, b) * 1000f)) / 1000f > this.dist_invisible)
		{
			this.isCloseEnoughForInteraction = false;
			if (this.currentBuilding != null)
			{
				this.currentBuilding.anim.SetBool("isSpinning", false);
				this.currentBuilding.isSpinning = false;
				this.currentBuilding.animatingIn = false;
			}
		}
		else if ((float)((int)(Vector3.Distance(base.transform.position, b) * 1000f)) / 1000f < this.dist_visible)
		{
			this.isCloseEnoughForInteraction = true;
			if (this.currentBuilding != null)
			{
				this.currentBuilding.anim.SetBool("isSpinning", true);
				this.currentBuilding.isSpinning = true;
				this.currentBuilding.animTranslation = 2.5f;
				this.currentBuilding.animatingIn = true;
			}
		}
		this.AnimateCanvas();
		this.HandleInput();
	}

	public void CreateBuilding()
	{
		this.canvas.gameObject.SetActive(true);
		this.buildingText.gameObject.SetActive(true);
		// The new building gets a back-link to this entrance. Its open animation runs as a
		// coroutine on this component, so it stops if this component is disabled.
		this.currentBuilding = UnityEngine.Object.Instantiate<v16_BuildingBase>(this.inWorld_buildingPrefab, this.buildingLocation.transform.position, this.buildingLocation.transform.rotation);
		this.currentBuilding.origin = this;
		this.currentBuilding.anim.SetBool("isSpinning", true);
		this.currentBuilding.isSpinning = true;
		base.StartCoroutine(this.currentBuilding.Animate_Open());
	}

	/// <summary>
	/// The building is not destroyed here; only its animation state is changed. A museum keeps
	/// animating in at 2.5 without spinning, and a garage spins and animates out at -5.
	/// </summary>
	public void DestroyBuilding()
	{
		if (this.currentBuilding)
		{
			if (this.buildingBehavior == v16_AdventureBuilding.BuildingBehaviorEnum.Museum)
			{
				this.currentBuilding.isSpinning = false;
				this.currentBuilding.animTranslation = 2.5f;
				this.currentBuilding.animatingIn = true;
			}
			else
			{
				this.currentBuilding.isSpinning = true;
				this.currentBuilding.animTranslation = -5f;
				this.currentBuilding.animatingIn = false;
			}
			// The Animator's isSpinning is updated only when dist_invisible does not exceed
			// dist_visible.
			if (this.dist_invisible <= this.dist_visible)
			{
				this.currentBuilding.anim.SetBool("isSpinning", this.currentBuilding.isSpinning);
			}
		}
	}

	public enum BuildingBehaviorEnum
	{
		Garage,
		Museum
	}
}
