/*
 * Turns the held left mouse button, or F3 while central.TER is set, into click flags each frame
 * and fires UnityEvents that Start wires to the dynamic placer, the movement gizmo and the
 * selection. The hover flags choose the target: a hovered gizmo wins over a hovered building, and
 * a building reacts only while TheQuestionOfMotion reports ground contact. waitForClickUp
 * remembers that a click event fired, so the release event runs once when the button is no longer
 * held or nothing is hit.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

public class LEV_ClickScript : MonoBehaviour
{
	public LEV_LevelEditorCentral central;

	public LayerMask gizmoLayer;

	public LayerMask buildingLayer;

	public LayerMask UILayer;

	public bool isHoveringGizmo;

	public bool isHoveringBuilding;

	public bool isClickedNothing;

	public bool isClickedGizmo;

	public bool isClickedBuilding;

	public bool isClickedUI;

	public bool isClickedUI_JustDown;

	public bool isClickedUI_JustUp;

	public bool locked;

	/// <summary>
	/// Set when a gizmo or building click fires, and cleared once onReleaseGizmo has run for that
	/// click.
	/// </summary>
	public bool waitForClickUp;

	public UnityEvent onClickBuilding;

	public UnityEvent onClickNothing;

	public UnityEvent onClickGizmo;

	public UnityEvent onReleaseGizmo;

	public Transform hoveredBuilding;

	public List<LEV_CustomButton> hoveringButtons;

	public void ResetAllClick()
	{
		isClickedNothing = false;
		isClickedGizmo = false;
		isClickedBuilding = false;
		isClickedUI = false;
	}

	public void Start()
	{
		onClickGizmo.AddListener(central.dynamicPlacer.OnGrabGizmo);
		onClickBuilding.AddListener(central.dynamicPlacer.OnBuildingClick_grabDynamic);
		onReleaseGizmo.AddListener(central.dynamicPlacer.OnGizmoRelease);
		onReleaseGizmo.AddListener(central.dynamicPlacer.OnReleaseDynamic);
		onClickGizmo.AddListener(central.movementGizmo.GizmoJustGotClicked);
		onReleaseGizmo.AddListener(central.movementGizmo.GizmoJustGotReleased);
		onClickBuilding.AddListener(central.selection.Action_BuildingClick);
		onClickNothing.AddListener(central.selection.Action_NothingClick);
	}

	public void Update()
	{
		if (central.TER != null)
		{
			isClickedUI_JustDown = Input.GetKeyDown(KeyCode.F3);
			isClickedUI_JustUp = Input.GetKeyUp(KeyCode.F3);
		}
		else
		{
			isClickedUI_JustDown = Input.GetKeyDown(KeyCode.Mouse0);
			isClickedUI_JustUp = Input.GetKeyUp(KeyCode.Mouse0);
		}
		// isClickedUI still holds last frame's value here, so a fresh press while the UI was
		// already held clears every flag and skips the frame.
		if (isClickedUI_JustDown && isClickedUI)
		{
			ResetAllClick();
			return;
		}
		// The click flags follow the held left mouse button (F3 for the UI while TER is set).
		isClickedGizmo = Input.GetKey(KeyCode.Mouse0);
		isClickedUI = (central.TER != null) ? Input.GetKey(KeyCode.F3) : Input.GetKey(KeyCode.Mouse0);
		isClickedBuilding = Input.GetKey(KeyCode.Mouse0);
		if (central.isEditor)
		{
			// In the editor, the frame any mouse button goes down is always skipped, so click
			// events start on the next held frame.
			if (Input.GetMouseButtonDown(0) || Input.GetMouseButtonDown(1) || Input.GetMouseButtonDown(2))
			{
				ResetAllClick();
				return;
			}
			// While any listed custom button is hovered, nothing below runs, and held click flags
			// are cleared.
			for (int i = 0; i < hoveringButtons.Count; i++)
			{
				if (hoveringButtons[i].isHover)
				{
					if (isClickedGizmo || isClickedBuilding)
					{
						ResetAllClick();
					}
					return;
				}
			}
		}
		if (isHoveringGizmo)
		{
			if (isClickedGizmo)
			{
				waitForClickUp = true;
				onClickGizmo.Invoke();
			}
			else if (waitForClickUp)
			{
				onReleaseGizmo.Invoke();
				waitForClickUp = false;
			}
			if (isClickedBuilding || isClickedNothing)
			{
				ResetAllClick();
				return;
			}
		}

		else if (isHoveringBuilding && central.TheQuestionOfMotion != null)
		{
			// Off the ground, building clicks are ignored and held flags are cleared.
			if (!central.TheQuestionOfMotion.IsTouchingGround(false))
			{
				if (isClickedGizmo || isClickedBuilding)
				{
					ResetAllClick();
				}
				return;
			}
			if (isClickedBuilding)
			{
				waitForClickUp = true;
				onClickBuilding.Invoke();
			}
			else
			{
				if (waitForClickUp)
				{
					// Releasing a building grab goes through the same onReleaseGizmo event as a
					// gizmo release.
					onReleaseGizmo.Invoke();
					waitForClickUp = false;
				}
				if (isClickedGizmo || isClickedNothing)
				{
					ResetAllClick();
					return;
				}
			}
		} else if (isHoveringBuilding && central.TheQuestionOfMotion == null)
		{
			// A hovered building without TheQuestionOfMotion ends the frame before the
			// nothing-click path.
			return;
		}

		if (isClickedNothing)
		{
			DidNotHitAnything();
			onClickNothing.Invoke();
		}
	}

	public void DidNotHitAnything()
	{
		if (waitForClickUp)
		{
			onReleaseGizmo.Invoke();
			waitForClickUp = false;
		}
	}

	public void DidNotHitGizmo()
	{
		isHoveringGizmo = false;
	}

	public void DidNotHitBuilding()
	{
		isHoveringBuilding = false;
		hoveredBuilding = null;
	}
}
