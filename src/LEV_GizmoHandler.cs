/*
 * Drives the level editor's move and rotate gizmo and the snap steps it uses. Three step lists
 * (XZ, Y and rotation) are cycled with Ctrl shortcuts, and the XZ step is pushed to the level grid
 * handler through reflection. Update handles those shortcuts and calls Update2, which does nothing
 * until Activate sets areWeActive. A grab starts in GizmoJustGotClicked or SelectGrabGizmo, which
 * anchor motherOrigin at the pivot and set newGizmo. While grabbing, DragGizmo moves or rotates
 * the selected blocks each frame relative to that anchor, and GrabGizmo or GizmoJustGotReleased
 * ends the grab.
 */
using System.Collections.Generic;
using System.Linq;
using ReflectionExtension;
using Rewired;
using TMPro;
using UnityEngine;

public partial class LEV_GizmoHandler : MonoBehaviour
{
	public LEV_LevelEditorCentral central;

	public TextMeshProUGUI value_XZ;

	/// <summary>
	/// index_gridXZ points into this list and gridXZ holds its entry; the Y and rotation lists pair
	/// up the same way. The forced-index overloads read the list without a range check.
	/// </summary>
	public List<float> list_gridXZ;

	public int index_gridXZ;

	/// <summary>
	/// The index that OnEnable, Start and ResetGridValues return to; startiY and startiR do the
	/// same for their lists.
	/// </summary>
	public int startiXZ;

	public float gridXZ;

	public TextMeshProUGUI value_Y;

	public List<float> list_gridY;

	public int index_gridY;

	public int startiY;

	public float gridY;

	public TextMeshProUGUI value_R;

	public List<float> list_gridR;

	public int index_gridR;

	public int startiR;

	public float gridR;

	public GameObject gridButtons;

	public LayerMask dynamicPlaceRay;

	public bool useGridXZ;

	public bool useGridY;

	public bool useGridR;

	public bool isGrabbing;

	/// <summary>
	/// Set for the three rotation gizmos, in which case DragGizmo rotates instead of translating.
	/// </summary>
	public bool isDragging;

	public bool useGlobalRotation;

	public Transform motherGizmo;

	public LEV_ColorMotherGizmo motherGizmoColorer;

	public Transform gridHeightHelper;

	public TextMeshProUGUI gridHeigthTooltip;

	public LEV_SingleGizmo Xgizmo;

	public LEV_SingleGizmo Ygizmo;

	public LEV_SingleGizmo Zgizmo;

	public LEV_SingleGizmo XYgizmo;

	public LEV_SingleGizmo YZgizmo;

	public LEV_SingleGizmo XZgizmo;

	public LEV_SingleGizmo RXgizmo;

	public LEV_SingleGizmo RYgizmo;

	public LEV_SingleGizmo RZgizmo;

	public GameObject translationGizmos;

	public GameObject rotationGizmos;

	public GameObject snapGridButtons;

	public LEV_SingleGizmo currentGizmo;

	public float gizmoScale;

	public LineRenderer debugLine;

	public Transform debugPlane;

	/// <summary>
	/// The mouse's point on the drag plane when the translation began; each frame's offset is
	/// measured from it.
	/// </summary>
	public Vector3 dragGizmoOrigin;

	/// <summary>
	/// The pivot when the drag began; ScreenPointWithPlane's plane passes through this point.
	/// </summary>
	public Vector3 motherOrigin;

	/// <summary>
	/// Marks the first DragGizmo frame of a grab, which sets up the plane or the angle threshold.
	/// </summary>
	public bool newGizmo;

	/// <summary>
	/// The mouse's plane point that rotation angles are measured from; it moves after each rotation
	/// step.
	/// </summary>
	public Vector3 angleOrigin;

	/// <summary>
	/// The mouse angle, in degrees, needed for the next rotation step; it shrinks over time while
	/// rotating.
	/// </summary>
	public float gridAngle;

	public float previousGridAngle;

	public float Xdist;

	public float Ydist;

	public float Zdist;

	public float XYdist;

	public float YZdist;

	public float XZdist;

	public float RXdist;

	public float RYdist;

	public float RZdist;

	public bool allowGpress;

	public bool areWeActive;

	public float grabHeight;

	public LEV_CustomButton rotateButton;

	public LEV_CustomButton dragButton;

	public GameObject gizmoMode;

	public bool upOrDownOutOfRange;

	public float newBlockHeight;

	/// <summary>
	/// Cleared by CreateNewBlock when the placer reports a new block. While it is set, Update2
	/// stops after the lift and lower checks, and Update shows the height helper when the placer's
	/// debug flag is on.
	/// </summary>
	public bool creatingNewBlockLock;

	/// <summary>
	/// Set by CycleGridY and cleared by DidCycleGridY; while it is set, GrabGizmo skips
	/// CallGetIsDynamic.
	/// </summary>
	public bool cycleGridYDebounce;

	/// <summary>
	/// The part of the drag offset that has already been applied to the blocks.
	/// </summary>
	public Vector3 rememberTranslation;

	/// <summary>
	/// These three lists hold each selected block's position, local Euler angles and inptName, as
	/// strings, taken when the grab starts.
	/// </summary>
	public List<string> draggingBeforeList;

	public List<string> gModeBeforeList;

	public List<string> gModeBefore_selectionUIDs;

	public GameObject clickedObject;

	public GameObject inventory;

	/// <summary>
	/// Each enable restores the starting steps.
	/// </summary>
	public void OnEnable()
	{
		RedrawGridButtons();
		CycleGridXZ(startiXZ, "On Enable");
		CycleGridY(startiY);
		CycleGridR(startiR);
	}

	public void OnDisable()
	{
		// A grab ends with the gizmo.
		currentGizmo = null;
		isGrabbing = false;
		isDragging = false;
	}

	public void Awake()
	{
		// onNewBlockCreated clears the create lock through CreateNewBlock.
		central.dynamicPlacer.onNewBlockCreated.AddListener(CreateNewBlock);
		// The label shows the reciprocal of the step; for example, gridXZ 0.25 shows [4].
		value_XZ.text = $"CTRL+X to cycle grid [{1f / gridXZ}]";
		value_Y.text = $"CTRL+Y to cycle grid [{1f / gridY}]";
		value_R.text = $"CTRL+R to cycle grid [{1f / gridR}]";
	}

	public void Start()
	{
		RedrawGridButtons();
		CycleGridXZ(startiXZ, "START");
		CycleGridY(startiY);
		CycleGridR(startiR);
		// The gizmo begins inactive, with the XZ grid shown at the pivot's height.
		Deactivate();
	}

	public void RedrawGridButtons()
	{
		value_XZ.text = $"CTRL+X to cycle grid [{1f / gridXZ}]";
		value_Y.text = $"CTRL+Y to cycle grid [{1f / gridY}]";
		value_R.text = $"CTRL+R to cycle grid [{1f / gridR}]";
	}

	public void ResetGridValues()
	{
		CycleGridXZ(startiXZ, "ResetGridValues");
		CycleGridY(startiY);
		CycleGridR(startiR);
	}

	public void CycleGridXZ()
	{
		// Past the last entry the index wraps around: with three steps, index 2 goes to 0.
		if (index_gridXZ + 1 > list_gridXZ.Count - 1)
		{
			index_gridXZ = 0;
		}
		else
		{
			index_gridXZ++;
		}
		gridXZ = list_gridXZ[index_gridXZ];
		// The grid handler's private SetGridActive receives the mode, the step and the pivot's
		// height.
		ReflectionUtilities.InvokePrivateMethod(central.levelGridHandler, "SetGridActive", new object[3]
		{
			"XZ",
			gridXZ,
			central.dynamicPlacer.GetPivot().y
		});
		RedrawGridButtons();
		PlaceDynamicObject mainDynamicScript = central.dynamicPlacer.mainDynamicScript;
		// With a main block and the container enabled, the block's position snaps at once to the
		// new XZ step.
		if ((bool)mainDynamicScript && (bool)mainDynamicScript.gameObject && central.container.isEnabled)
		{
			Vector3 snappedPosition = Utilities.RoundToMultipleXZ(mainDynamicScript.gameObject.transform.position, gridXZ);
			central.dynamicPlacer.TRANSLATE(snappedPosition);
		}
	}

	public void CycleGridY()
	{
		if (index_gridY + 1 > list_gridY.Count - 1)
		{
			index_gridY = 0;
		}
		else
		{
			index_gridY++;
		}
		gridY = list_gridY[index_gridY];
		// A drag takes its origin again after the step changed (DragGizmo).
		cycleGridYDebounce = true;
		RedrawGridButtons();
	}

	public void CycleGridR()
	{
		if (index_gridR + 1 > list_gridR.Count - 1)
		{
			index_gridR = 0;
		}
		else
		{
			index_gridR++;
		}
		gridR = list_gridR[index_gridR];
		RedrawGridButtons();
		PlaceDynamicObject mainDynamicScript = central.dynamicPlacer.mainDynamicScript;
		if ((bool)mainDynamicScript && (bool)mainDynamicScript.gameObject)
		{
			Vector3 eulerAngles = mainDynamicScript.gameObject.transform.rotation.eulerAngles;
			// Angles snap to multiples of 1/gridR; with gridR 0.1 the step is 10°, so a yaw of 37°
			// becomes 40°. Global rotation keeps only the yaw.
			Vector3 targetRotation = (useGlobalRotation ? (Vector3.up * Round(eulerAngles.y, 1f / gridR)) : Round(eulerAngles, 1f / gridR));
			central.dynamicPlacer.ROTATE(targetRotation);
		}
	}

	public void CycleGridXZ(int forcedIndex, string source)
	{
		index_gridXZ = forcedIndex;
		gridXZ = list_gridXZ[index_gridXZ];
		// Unlike the cycling overload, this one passes no height and does not snap the main block.
		ReflectionUtilities.InvokePrivateMethod(central.levelGridHandler, "SetGridActive", new object[3]
		{
			"XZ",
			gridXZ,
			null
		});
		RedrawGridButtons();
	}

	public void CycleGridY(int forcedIndex)
	{
		index_gridY = forcedIndex;
		gridY = list_gridY[index_gridY];
		RedrawGridButtons();
	}

	public void CycleGridR(int forcedIndex)
	{
		index_gridR = forcedIndex;
		gridR = list_gridR[index_gridR];
		RedrawGridButtons();
	}

	public void Activate()
	{
		areWeActive = true;
		// The grid handler receives the mode "none" while the gizmo is in use.
		ReflectionUtilities.InvokePrivateMethod(central.levelGridHandler, "SetGridActive", new object[3] { "none", null, null });
	}

	public void Deactivate()
	{
		areWeActive = false;
		isGrabbing = false;
		isDragging = false;
		// Also hides the gizmo-mode panel and shows the XZ grid at the pivot height again.
		gizmoMode.SetActive(value: false);
		ReflectionUtilities.InvokePrivateMethod(central.levelGridHandler, "SetGridActive", new object[3]
		{
			"XZ",
			gridXZ,
			central.dynamicPlacer.GetPivot().y
		});
	}

	public void SelectRotate()
	{
		dragButton.isSelected = false;
		rotateButton.isSelected = true;
	}

	public void SelectDrag()
	{
		rotateButton.isSelected = false;
		dragButton.isSelected = true;
	}

	public void CreateNewBlock(int blockID)
	{
		creatingNewBlockLock = false;
	}

	public bool isCreateLocked()
	{
		return creatingNewBlockLock;
	}

	public Vector3 GetPivot()
	{
		return base.transform.position;
	}

	public void SnapToGridXZ()
	{
		Vector3 snappedPosition = Utilities.RoundToMultipleXZ(GetPivot(), gridXZ);
		// Snapping to XZ also clears the rotation, then ends the grab.
		central.dynamicPlacer.ROTATE(Vector3.zero);
		central.dynamicPlacer.TRANSLATE(snappedPosition);
		currentGizmo = null;
		Deactivate();
	}

	public void SnapToGridY()
	{
		// Only the height snaps; with gridY 0.5, a pivot at y 3.3 goes to 3.5.
		Vector3 snappedPosition = GetPivot().WithY(Round(GetPivot().y, gridY));
		central.dynamicPlacer.TRANSLATE(snappedPosition);
		currentGizmo = null;
		Deactivate();
	}

	public void ResetRotation()
	{
		central.dynamicPlacer.ROTATE(Vector3.zero);
		ResetRotationGizmoRotation();
		currentGizmo = null;
		Deactivate();
	}

	public void ResetRotationGizmoRotation()
	{
		RXgizmo.transform.rotation = Quaternion.identity;
		RYgizmo.transform.rotation = Quaternion.identity;
		RZgizmo.transform.rotation = Quaternion.identity;
	}

	public void SetMotherPosition(Vector3 position)
	{
		base.transform.position = position;
	}

	public void Update()
	{
		if (rotateButton.isClick)
		{
			ResetRotationGizmoRotation();
		}
		SetNewBlockGridHeight(GetPivot().y);
		// A gizmo the pointer has left is dropped, which Update2 then treats as the end of the
		// grab.
		if ((bool)currentGizmo && !currentGizmo.isHover)
		{
			currentGizmo = null;
		}
		// Out-of-range heights hide the helper while no create lock is held.
		if (!isCreateLocked() && upOrDownOutOfRange)
		{
			DisableBlueGridTooltip();
		}
		if (isCreateLocked() && central.dynamicPlacer.debug && (bool)gridHeightHelper && (bool)gridHeigthTooltip)
		{
			// The helper is drawn at the snapped pivot minus the snap offset, and its label shows
			// the height part of that offset.
			Vector3 snappedPivot = Utilities.RoundToMultipleXZ(GetPivot(), gridXZ);
			Vector3 snapOffset = snappedPivot - GetPivot();
			gridHeightHelper.position = snappedPivot - snapOffset;
			gridHeigthTooltip.text = snapOffset.y.ToString();
		}
		// With the code editor open, no shortcut or drag runs.
		if (LevelEditor.codeEditorOpen)
		{
			return;
		}
		// Outside a grab, Ctrl+X, Ctrl+Y and Ctrl+R cycle the steps; during a grab, Update2
		// handles Ctrl+X alone.
		if (!isGrabbing && !isDragging && Input.GetKey(KeyCode.LeftControl))
		{
			if (Input.GetKeyDown(KeyCode.X))
			{
				CycleGridXZ();
			}
			if (Input.GetKeyDown(KeyCode.Y))
			{
				CycleGridY();
			}
			if (Input.GetKeyDown(KeyCode.R))
			{
				CycleGridR();
			}
		}
		Update2();
	}

	public void DisableBlueGridTooltip()
	{
		if ((bool)gridHeightHelper && (bool)gridHeigthTooltip)
		{
			gridHeightHelper.position = UnityEngine.Vector3.up * 1000f;
			gridHeigthTooltip.text = "CHICK";
		}
	}

	public void SetNewBlockGridHeight(float height)
	{
		upOrDownOutOfRange = false;
		// For example, a height of 750 sets upOrDownOutOfRange and stores 600.
		if (height > 600f || height < -600f)
		{
			upOrDownOutOfRange = true;
		}
		if (height > 600f)
		{
			height = 600f;
		}
		if (height < -600f)
		{
			height = -600f;
		}
		newBlockHeight = height;
	}

	/// <summary>
	/// The held button went down on a gizmo: the drag of the selection starts from the pivot, as one
	/// undo step until it is released.
	/// </summary>
	public void GizmoJustGotClicked()
	{
		if (isGrabbing)
		{
			return;
		}
		// The first hovered gizmo in the placer's list is taken; if there is none, the click is
		// ignored.
		currentGizmo = central.dynamicPlacer.allGizmos.Find(gizmo => gizmo.isHover);
		if (currentGizmo == null)
		{
			return;
		}
		Activate();
		isGrabbing = true;
		isDragging = currentGizmo == RXgizmo || currentGizmo == RYgizmo || currentGizmo == RZgizmo;
		// The applied offset restarts at zero, and NavigateSelectionUIDGizmo makes the pivot the
		// drag's anchor.
		rememberTranslation = Vector3.zero;
		NavigateSelectionUIDGizmo(grab: true);
		// Stabilizer mode stays on until GizmoJustGotReleased turns it off.
		central.undoSystem.SetStabilizerMode(true);
	}

	public void GizmoJustGotReleased()
	{
		// GrabGizmo ends the grab first. Deactivate then clears the flags, the selection's middle
		// pivot is recomputed, and the gizmo moves onto the main block or that pivot without
		// re-anchoring.
		GrabGizmo();
		Deactivate();
		central.selection.CalculateMiddlePivot();
		NavigateSelectionUIDGizmo(grab: false);
		central.undoSystem.SetStabilizerMode(false);
	}

	public void Update2()
	{
		if (!areWeActive)
		{
			return;
		}
		bool inventoryOpen = invopen();
		bool characterLowering = LEV_LevelTab_AndGallery.CharacterLowering();
		bool characterLifting = LEV_LevelTab_AndGallery.CharacterLifting();
		bool codeEditorClosed = !central.codeEditor.activeSelf;
		bool escapePressed = central.usingKeyboard && Input.GetKeyDown(KeyCode.Escape);
		central.TER_UI.IsToggled("grid wee");
		if (Input.GetKey(KeyCode.LeftControl))
		{
			// Ctrl+Z selects the rotate button while isDragging is set and the drag button
			// otherwise, and only when both buttons exist and neither shows its disabled colour.
			if (central.usingKeyboard && Input.GetKeyDown(KeyCode.Z) && !inventoryOpen && (bool)rotateButton && (bool)rotateButton.buttonImage && rotateButton.buttonImage.color != rotateButton.isDisabled_normalColor && (bool)dragButton && (bool)dragButton.buttonImage && dragButton.buttonImage.color != dragButton.isDisabled_normalColor)
			{
				if (isDragging)
				{
					SelectRotate();
				}
				else
				{
					SelectDrag();
				}
			}
			if (central.usingKeyboard && Input.GetKeyDown(KeyCode.C) && !inventoryOpen && codeEditorClosed)
			{
				central.CallDuplicate();
			}
			if (central.usingKeyboard && Input.GetKeyDown(KeyCode.X) && !inventoryOpen && (isGrabbing || isDragging))
			{
				CycleGridXZ();
			}
			// Ctrl+Y here clears the Y debounce instead of cycling the step.
			if (central.usingKeyboard && Input.GetKeyDown(KeyCode.Y) && !inventoryOpen)
			{
				DidCycleGridY();
			}
		}
		// Tab with the code editor closed, or the UI escape key, restores the starting steps and
		// closes gizmo mode.
		bool closeGizmoMode = (central.usingKeyboard && Input.GetKeyDown(KeyCode.Tab) && codeEditorClosed) || central.escKeyUI.down;
		// Delete wins over closing when both happen in the same frame.
		if (central.usingKeyboard && Input.GetKeyDown(KeyCode.Delete) && codeEditorClosed && !inventoryOpen)
		{
			DeleteSelectedObjects("Nothing", doWeNeedToBreakLock: true);
		}
		else if (closeGizmoMode)
		{
			ResetGridValues();
			gizmoMode.SetActive(value: false);
		}
		// An open inventory hides the gizmo-mode panel every frame.
		if (inventoryOpen)
		{
			gizmoMode.SetActive(value: false);
		}
		if (characterLifting)
		{
			// Lifting puts the pivot at the spawn point's height and resets each selected block's
			// moving rigid body; no drag runs that frame.
			SetMotherPosition(GetPivot().WithY(central.GameMaster.spawnPosition.transform.position.y));
			for (int i = 0; i < central.selectedPrefabs.Count; i++)
			{
				PlaceDynamicObject placeDynamicObject = central.selectedPrefabs[i];
				if ((bool)placeDynamicObject)
				{
					ReflectionUtilities.InvokePrivateMethod(placeDynamicObject.gameObject.GetComponent<RigidParent>(), "ResetRigidBodyInMotion");
				}
			}
		}
		else if (characterLowering && !central.invertAltGraveControls)
		{
			// Lowering drops the pivot 5 units or, when the search returns a prop, puts it half
			// that prop's base height above the prop's position.
			Vector3 newPos = GetPivot() + new UnityEngine.Vector3(0f, -5f, 0f);
			PlaceDynamicObject propBelow = central.SearchForProp_fromPosition_horizontalDistanceAlsoTakesHeightIntoAccount(new UnityEngine.Vector3(0f, -1000000f - 50f, 0f));
			if ((bool)propBelow)
			{
				newPos = propBelow.transform.position + new UnityEngine.Vector3(0f, propBelow.baseSize.y / 2f, 0f);
			}
			SetMotherPosition(newPos);
			for (int j = 0; j < central.selectedPrefabs.Count; j++)
			{
				PlaceDynamicObject placeDynamicObject = central.selectedPrefabs[j];
				if ((bool)placeDynamicObject)
				{
					ReflectionUtilities.InvokePrivateMethod(placeDynamicObject.gameObject.GetComponent<RigidParent>(), "ResetRigidBodyInMotion");
				}
			}
		}
		else
		{
			// A create lock stops the shortcuts, clicks and drag below.
			if (isCreateLocked())
			{
				return;
			}
			Ray ray = central.cam.ScreenPointToRay(Input.mousePosition);
			if (central.dynamicPlacer.raycast != null)
			{
				// G, R and P need a placer raycast hit on a transform, no hovered indicator arrow,
				// and allowGpress.
				if (central.dynamicPlacer.raycast.Value.transform != null && !IndicatorArrow.isAnyIndicatorArrowHovered && allowGpress)
				{
					if (Input.GetKeyDown(KeyCode.G) && !inventoryOpen)
					{
						GrabDynamic();
					}
					else if (Input.GetKeyDown(KeyCode.R) && !inventoryOpen)
					{
						ResetRotation();
					}
					else if (Input.GetKeyDown(KeyCode.P) && !inventoryOpen)
					{
						SnapToGridXZ();
					}
				}
				// A click on the rotate or drag button selects that mode.
				if (rotateButton.isClick)
				{
					SelectRotate();
				}
				if (dragButton.isClick)
				{
					SelectDrag();
				}
				if (Input.GetMouseButtonDown(1) && allowGpress)
				{
					SnapToGridXZ();
				}
				else if (Input.GetKeyDown(KeyCode.G) && currentGizmo == null)
				{
					// G with no gizmo held starts a grab through SelectGrabGizmo.
					SelectGrabGizmo();
				}
				else if (escapePressed)
				{
					gizmoMode.SetActive(value: false);
				}
			}
			RaycastHit raycastHit = default(RaycastHit);
			// When the mouse ray hits nothing on dynamicPlaceRay, gizmos are hidden or shown
			// according to the distances last computed by ScaleGizmo.
			if (!Physics.Raycast(ray.origin, ray.direction, out raycastHit, 160000f, dynamicPlaceRay))
			{
				DisableGizmosOnDistance();
			}
			// Every click and drag step below needs central.usingKeyboard.
			if (!central.usingKeyboard)
			{
				return;
			}
			if (central.isUsingMouse)
			{
				if (Input.GetMouseButtonDown(0))
				{
					// A left click ends any grab and, when the pointer is not over UI, calls
					// CallChangeCam(2) and closes gizmo mode.
					GrabGizmo();
					if (currentGizmo == null)
					{
						if (!central.dynamicPlacer.isHoveringUI)
						{
							central.CallChangeCam(2);
							gizmoMode.SetActive(value: false);
						}
					}
					else
					{
						allowGpress = true;
					}
				}
			}
			else if (Input.GetButtonDown("MouseScrollButton") && !inventoryOpen)
			{
				// Without a mouse, the scroll button does the same.
				GrabGizmo();
				if (currentGizmo == null)
				{
					if (!central.dynamicPlacer.isHoveringUI)
					{
						central.CallChangeCam(2);
						gizmoMode.SetActive(value: false);
					}
				}
				else
				{
					allowGpress = true;
				}
			}
			if (isGrabbing)
			{
				// When the held gizmo is lost, a rotation keeps its mode and re-aims the ring
				// gizmos, while a translation leaves gizmo mode.
				if (currentGizmo == null)
				{
					isGrabbing = false;
					if (!isDragging)
					{
						GoOutOfGMode();
					}
					else
					{
						SetRotationGizmoSingleObjectSelectedPosition();
					}
				}
				else if ((central.isUsingMouse && Input.GetMouseButtonUp(0)) || (!central.isUsingMouse && Input.GetButtonUp("MouseScrollButton")))
				{
					// Releasing the button ends the grab; otherwise the drag continues this frame.
					GrabGizmo();
				}
				else
				{
					DragGizmo();
				}
			}
		}
	}

	public void DeleteSelectedObjects(string fromWhere, bool doWeNeedToBreakLock)
	{
		rememberTranslation = UnityEngine.Vector3.zero;
		// Blocks are first hidden, detached and queued in Storage; a second pass then destroys
		// every queued block.
		for (int i = 0; i < central.selectedPrefabs.Count; i++)
		{
			PlaceDynamicObject placeDynamicObject = central.selectedPrefabs[i];
			if ((bool)placeDynamicObject)
			{
				Storage.Instance.allBlocksToDelete_listOfPDO.Add(placeDynamicObject);
				placeDynamicObject.gameObject.SetActive(value: false);
				string inptName = placeDynamicObject.inptName;
				placeDynamicObject.transform.parent = null;
				// Each inptName is queued once, however many blocks carry it.
				if (!Storage.Instance.allBlocksToDelete_listOfStrings.Contains(inptName))
				{
					Storage.Instance.allBlocksToDelete_listOfStrings.Add(inptName);
				}
				string[] auxObjectNames = new string[placeDynamicObject.auxLevelObjects.Count];
				// Aux level objects are detached, moved to the block's position and hidden, and
				// their names are collected.
				for (int j = 0; j < placeDynamicObject.auxLevelObjects.Count; j++)
				{
					placeDynamicObject.auxLevelObjects[j].transform.parent = null;
					placeDynamicObject.auxLevelObjects[j].transform.position = placeDynamicObject.transform.position;
					placeDynamicObject.auxLevelObjects[j].SetActive(value: false);
					auxObjectNames[j] = placeDynamicObject.auxLevelObjects[j].name;
				}
				// allDynamicDeleter maps each inptName to its aux object names. A name already
				// present gets the new names appended, and removing then adding the entry replaces
				// it.
				if (!central.allDynamicDeleter.ContainsKey(inptName))
				{
					central.allDynamicDeleter.Add(inptName, auxObjectNames);
				}
				else
				{
					string[] combinedNames = ReflectionUtilities.AddToArray(central.allDynamicDeleter[inptName], auxObjectNames);
					central.allDynamicDeleter.Remove(inptName);
					central.allDynamicDeleter.Add(inptName, combinedNames);
				}
			}
		}

		// This pass also destroys blocks queued before the call, and the queue is then replaced
		// with an empty list.
		for (int k = 0; k < Storage.Instance.allBlocksToDelete_listOfPDO.Count; k++)
		{
			PlaceDynamicObject placeDynamicObject2 = Storage.Instance.allBlocksToDelete_listOfPDO[k];
			placeDynamicObject2.gameObject.SetActive(value: false);
			central.GameMaster.GetAllProps().Remove(placeDynamicObject2);
			Object.Destroy(placeDynamicObject2.gameObject);
		}

		Storage.Instance.allBlocksToDelete_listOfPDO = new List<PlaceDynamicObject>();
		Properties_Panel.Instance.dial.SetActive(value: false);
		if (doWeNeedToBreakLock)
		{
			// Passing true also clears the Y debounce.
			DidCycleGridY();
		}
	}

	public void DuplicateSelectedObjects(bool breakLock)
	{
		for (int i = 0; i < central.selectedPrefabs.Count; i++)
		{
			PlaceDynamicObject placeDynamicObject = central.selectedPrefabs[i];
			if ((bool)placeDynamicObject)
			{
				string[] usedDynamicPropNames = central.usedDynamicPropNames.ToArray();
				string newInput = central.prefabIDs[placeDynamicObject.prefabID];
				// The creation call runs once per selected block, and when the cursor is over a
				// block the new one (the last name used) is then moved by the pivot offset and
				// turned by -40° of yaw.
				ReflectionUtilities.InvokePrivateMethod(central, "CreateDynamicObjectIfAble", usedDynamicPropNames, newInput, Vector3.zero);
				Physics.Raycast(central.cam.ScreenPointToRay(Input.mousePosition), out var hitInfo, 160000f);
				if (hitInfo.transform == null)
				{
					continue;
				}
				for (int j = 0; j < central.GameMaster.GetAllProps().Count; j++)
				{
					PlaceDynamicObject placeDynamicObject2 = central.GameMaster.GetAllProps()[j];
					if (placeDynamicObject2.inptName == central.usedDynamicPropNames[central.usedDynamicPropNames.Count - 1])
					{
						placeDynamicObject2.transform.position = placeDynamicObject2.transform.position + GetPivot() - hitInfo.point;
						placeDynamicObject2.transform.rotation = placeDynamicObject2.transform.rotation * Quaternion.Euler(0f, -40f, 0f);
						break;
					}
				}
			}
		}
		if (breakLock)
		{
			DidCycleGridY();
		}
	}

	public void GoIntoGMode()
	{
		isDragging = false;
		rotateButton.isSelected = false;
		dragButton.isSelected = false;
		central.dynamicPlacer.dynamicPlaceSymbolsHolder.SetActive(value: false);
		isGrabbing = true;
		gizmoMode.SetActive(value: true);
		ResetGridValues();
		ResetRotation();
	}

	public void GoOutOfGModeByCtrlZY()
	{
		currentGizmo = null;
		ResetGridValues();
		isGrabbing = false;
		// Unlike GoOutOfGMode, this also clears isDragging.
		isDragging = false;
		gizmoMode.SetActive(value: false);
		central.dynamicPlacer.dynamicPlaceSymbolsHolder.SetActive(central.TER_DynamicObjects_Panel_Manic.IsAtleastOneDynamicObjectEnabled());
	}

	public void GoOutOfGMode()
	{
		currentGizmo = null;
		ResetGridValues();
		isGrabbing = false;
		gizmoMode.SetActive(value: false);
		// The placing symbols come back only when at least one dynamic object is enabled in the
		// panel.
		central.dynamicPlacer.dynamicPlaceSymbolsHolder.SetActive(central.TER_DynamicObjects_Panel_Manic.IsAtleastOneDynamicObjectEnabled());
	}

	public void SetRotationGizmoSingleObjectSelectedPosition()
	{
		PlaceDynamicObject mainDynamicScript = central.dynamicPlacer.mainDynamicScript;
		if ((bool)mainDynamicScript)
		{
			ResetRotationGizmoRotation();
			if (useGlobalRotation)
			{
				// With global rotation, RX turns 90° about X and the other two stay as reset;
				// otherwise all three take on the block's local rotation.
				Quaternion rxRotation = Quaternion.AngleAxis(90f, Vector3.right);
				Quaternion ryRotation = Quaternion.AngleAxis(0f, Vector3.right);
				Quaternion rzRotation = Quaternion.AngleAxis(0f, Vector3.right);
				RXgizmo.transform.rotation = rxRotation * RXgizmo.transform.rotation;
				RYgizmo.transform.rotation = ryRotation * RYgizmo.transform.rotation;
				RZgizmo.transform.rotation = rzRotation * RZgizmo.transform.rotation;
			}
			else
			{
				RXgizmo.transform.localRotation = mainDynamicScript.transform.localRotation * RXgizmo.transform.localRotation;
				RYgizmo.transform.localRotation = mainDynamicScript.transform.localRotation * RYgizmo.transform.localRotation;
				RZgizmo.transform.localRotation = mainDynamicScript.transform.localRotation * RZgizmo.transform.localRotation;
			}
		}
	}

	public void ScaleGizmo()
	{
		CalculateDistances();
		// The largest of the nine distances, divided by 5, becomes the scale; a largest distance
		// of 50 gives 10.
		float distance = (gizmoScale = UnityEngine.Mathf.Max(UnityEngine.Mathf.Max(UnityEngine.Mathf.Max(UnityEngine.Mathf.Max(UnityEngine.Mathf.Max(UnityEngine.Mathf.Max(UnityEngine.Mathf.Max(UnityEngine.Mathf.Max(Xdist, Ydist), Zdist), XYdist), YZdist), XZdist), RXdist), RYdist), RZdist) / 5f);
		Xgizmo.ScaleGizmo(distance);
		Ygizmo.ScaleGizmo(distance);
		Zgizmo.ScaleGizmo(distance);
		XYgizmo.ScaleGizmo(distance);
		YZgizmo.ScaleGizmo(distance);
		XZgizmo.ScaleGizmo(distance);
		RXgizmo.ScaleGizmo(distance);
		RYgizmo.ScaleGizmo(distance);
		RZgizmo.ScaleGizmo(distance);
	}

	public void CalculateDistances()
	{
		UnityEngine.Vector3 rhs = Xgizmo.transform.position - central.cam.transform.position;
		// Each distance runs from the point (0, 0, z), where z is the Z part of the
		// camera-to-gizmo offset, to the gizmo's world position.
		Xdist = UnityEngine.Vector3.Distance(UnityEngine.Vector3.Scale(UnityEngine.Vector3.forward, rhs), Xgizmo.transform.position);
		rhs = Ygizmo.transform.position - central.cam.transform.position;
		Ydist = UnityEngine.Vector3.Distance(UnityEngine.Vector3.Scale(UnityEngine.Vector3.forward, rhs), Ygizmo.transform.position);
		rhs = Zgizmo.transform.position - central.cam.transform.position;
		Zdist = UnityEngine.Vector3.Distance(UnityEngine.Vector3.Scale(UnityEngine.Vector3.forward, rhs), Zgizmo.transform.position);
		rhs = XYgizmo.transform.position - central.cam.transform.position;
		XYdist = UnityEngine.Vector3.Distance(UnityEngine.Vector3.Scale(UnityEngine.Vector3.forward, rhs), XYgizmo.transform.position);
		rhs = YZgizmo.transform.position - central.cam.transform.position;
		YZdist = UnityEngine.Vector3.Distance(UnityEngine.Vector3.Scale(UnityEngine.Vector3.forward, rhs), YZgizmo.transform.position);
		rhs = XZgizmo.transform.position - central.cam.transform.position;
		XZdist = UnityEngine.Vector3.Distance(UnityEngine.Vector3.Scale(UnityEngine.Vector3.forward, rhs), XZgizmo.transform.position);
		rhs = RXgizmo.transform.position - central.cam.transform.position;
		RXdist = UnityEngine.Vector3.Distance(UnityEngine.Vector3.Scale(UnityEngine.Vector3.forward, rhs), RXgizmo.transform.position);
		rhs = RYgizmo.transform.position - central.cam.transform.position;
		RYdist = UnityEngine.Vector3.Distance(UnityEngine.Vector3.Scale(UnityEngine.Vector3.forward, rhs), RYgizmo.transform.position);
		rhs = RZgizmo.transform.position - central.cam.transform.position;
		RZdist = UnityEngine.Vector3.Distance(UnityEngine.Vector3.Scale(UnityEngine.Vector3.forward, rhs), RZgizmo.transform.position);
	}

	public void DisableOrNotIndividualGizmo(LEV_SingleGizmo giz, float dist)
	{
		// Beyond GameData.BlockSelectionDistance, a gizmo is hidden and ignores the mouse, and any
		// hover it had is dropped.
		if (dist > GameData.BlockSelectionDistance)
		{
			giz.EnableMesh(enable: false);
			giz.disableMouseDetection = true;
			giz.isHover = false;
		}
		else
		{
			giz.EnableMesh(enable: true);
			giz.disableMouseDetection = false;
		}
	}

	public void DisableGizmosOnDistance()
	{
		DisableOrNotIndividualGizmo(Xgizmo, Xdist);
		DisableOrNotIndividualGizmo(Ygizmo, Ydist);
		DisableOrNotIndividualGizmo(Zgizmo, Zdist);
		DisableOrNotIndividualGizmo(XYgizmo, XYdist);
		DisableOrNotIndividualGizmo(YZgizmo, YZdist);
		DisableOrNotIndividualGizmo(XZgizmo, XZdist);
		DisableOrNotIndividualGizmo(RXgizmo, RXdist);
		DisableOrNotIndividualGizmo(RYgizmo, RYdist);
		DisableOrNotIndividualGizmo(RZgizmo, RZdist);
	}

	public void ActiveAllGizmos(bool active)
	{
		// Sets every gizmo's hover flag, so either all gizmos or none count as hovered.
		Xgizmo.isHover = active;
		Ygizmo.isHover = active;
		Zgizmo.isHover = active;
		XYgizmo.isHover = active;
		YZgizmo.isHover = active;
		XZgizmo.isHover = active;
		RXgizmo.isHover = active;
		RYgizmo.isHover = active;
		RZgizmo.isHover = active;
	}

	public void DidCycleGridY()
	{
		// Clearing the debounce lets the next GrabGizmo call CallGetIsDynamic again.
		cycleGridYDebounce = false;
	}

	public void SelectGrabGizmo()
	{
		ScaleGizmo();
		ResetRotationGizmoRotation();
		// A grab started here always holds the Y gizmo.
		currentGizmo = Ygizmo;
		SetRotationGizmoSingleObjectSelectedPosition();
		UnHoverAll();
		HoverGizmo(currentGizmo.transform);
		SetMotherPosition(GetPivot());
		PlaceDynamicObject mainDynamicScript = central.dynamicPlacer.mainDynamicScript;
		if ((bool)mainDynamicScript)
		{
			if (currentGizmo == RXgizmo || currentGizmo == RYgizmo || currentGizmo == RZgizmo)
			{
				isDragging = true;
				if (useGlobalRotation)
				{
					Quaternion rxRotation = Quaternion.AngleAxis(90f, Vector3.right);
					Quaternion ryRotation = Quaternion.AngleAxis(0f, Vector3.right);
					Quaternion rzRotation = Quaternion.AngleAxis(0f, Vector3.right);
					RXgizmo.transform.rotation = rxRotation * RXgizmo.transform.rotation;
					RYgizmo.transform.rotation = ryRotation * RYgizmo.transform.rotation;
					RZgizmo.transform.rotation = rzRotation * RZgizmo.transform.rotation;
				}
				else
				{
					RXgizmo.transform.localRotation = mainDynamicScript.transform.localRotation * RXgizmo.transform.localRotation;
					RYgizmo.transform.localRotation = mainDynamicScript.transform.localRotation * RYgizmo.transform.localRotation;
					RZgizmo.transform.localRotation = mainDynamicScript.transform.localRotation * RZgizmo.transform.localRotation;
				}
				if (!Input.GetKey(KeyCode.LeftShift))
				{
					gridAngle = 45f;
				}
			}
			else
			{
				isDragging = false;
			}
			// Fresh snapshot lists are built on each grab.
			gModeBefore_selectionUIDs = new List<string>();
			gModeBeforeList = new List<string>();
			draggingBeforeList = new List<string>();
			for (int i = 0; i < central.selectedPrefabs.Count; i++)
			{
				PlaceDynamicObject placeDynamicObject = central.selectedPrefabs[i];
				if ((bool)placeDynamicObject)
				{
					ReflectionUtilities.InvokePrivateMethod(placeDynamicObject.gameObject.GetComponent<RigidParent>(), "ResetRigidBodyInMotion");
					gModeBeforeList.Add(placeDynamicObject.transform.localEulerAngles.ToString());
					gModeBefore_selectionUIDs.Add(placeDynamicObject.inptName);
					draggingBeforeList.Add(placeDynamicObject.transform.position.ToString());
				}
			}
			debugLine.enabled = true;
			debugPlane.gameObject.SetActive(value: true);
			// Rotation angles start from the mouse's point on the horizontal plane through
			// motherOrigin.
			angleOrigin = ScreenPointWithPlane(Vector3.up, Input.mousePosition);
			PlaceDynamicObject mainDynamicScript2 = central.dynamicPlacer.mainDynamicScript;
			if ((bool)mainDynamicScript2 && (bool)mainDynamicScript2.gameObject)
			{
				NavigateSelectionUIDGizmo(grab: true);
			}
		}
		else
		{
			// Without a main block, the grab is cancelled and the helpers are hidden.
			currentGizmo = null;
			isGrabbing = false;
			dragButton.isSelected = false;
			rotateButton.isSelected = false;
			debugLine.enabled = false;
			debugPlane.gameObject.SetActive(value: false);
		}
	}

	public void GrabDynamic()
	{
		// With a gizmo held, G selects the grab again; otherwise GrabGizmo clears the state.
		if (currentGizmo != null)
		{
			SelectGrabGizmo();
		}
		else
		{
			GrabGizmo();
		}
	}

	public void GrabGizmo()
	{
		// Ends a held grab: the flags are cleared and, unless the Y debounce is set or the code
		// editor is open, central.CallGetIsDynamic runs.
		if (currentGizmo != null)
		{
			isGrabbing = false;
			isDragging = false;
			currentGizmo = null;
			if (central.usingKeyboard)
			{
				if (LevelEditor.codeEditorOpen)
				{
					Debug.LogWarning("LevelEditor.codeEditorOpen");
				}
				if (!cycleGridYDebounce && !LevelEditor.codeEditorOpen)
				{
					central.CallGetIsDynamic();
				}
			}
			debugLine.enabled = false;
			debugPlane.gameObject.SetActive(value: false);
		}
		else if (currentGizmo == null)
		{
			// With nothing held, it only clears the mode buttons and hides the helpers.
			isDragging = false;
			rotateButton.isSelected = false;
			dragButton.isSelected = false;
			debugLine.enabled = false;
			debugPlane.gameObject.SetActive(value: false);
		}
	}

	public void DragGizmo()
	{
		if (currentGizmo != null)
		{
			float grid = gridXZ;
			// Holding Alt uses 20 times the XZ step and Shift uses 4 times, with Alt taking
			// precedence; on the frame the key goes down, the plain step is still used.
			if (Input.GetKey(KeyCode.LeftAlt) && !Input.GetKeyDown(KeyCode.LeftAlt))
			{
				grid = gridXZ * 20f;
			}
			else if (Input.GetKey(KeyCode.LeftShift) && !Input.GetKeyDown(KeyCode.LeftShift))
			{
				grid = gridXZ * 4f;
			}
			if (isDragging)
			{
				// The rotation axis is the up direction of the held gizmo's parent.
				Vector3 up = currentGizmo.gameObject.transform.parent.transform.up;
				Vector3 gizmoDirection = (currentGizmo.transform.position - GetPivot()).normalized;
				Vector3 mouseOffset = ScreenPointWithPlane(up, Input.mousePosition) - angleOrigin;
				float mouseAngle = Vector3.Angle(mouseOffset, gizmoDirection);
				Vector3 rotationAxis = Vector3.Cross(gizmoDirection, mouseOffset).normalized;
				Vector3 debugRayDirection = Quaternion.AngleAxis(mouseAngle * 2.5f, rotationAxis) * gizmoDirection;
				// These lines only place the helper line and plane; no block moves until a step is
				// taken below.
				debugLine.SetPosition(0, motherOrigin);
				debugLine.SetPosition(1, motherOrigin + debugRayDirection.normalized * 100f);
				debugPlane.transform.LookAt(motherOrigin + central.cam.transform.forward, debugLine.transform.up);
				if (mouseAngle > debugPlane.transform.localEulerAngles.x)
				{
					debugPlane.transform.Rotate(new Vector3(0f, 0f, mouseAngle - debugPlane.transform.localEulerAngles.x));
				}
				else
				{
					debugPlane.transform.Rotate(new Vector3(0f, 0f, debugPlane.transform.localEulerAngles.x - mouseAngle));
				}
				Vector3 cameraToPlane = (debugPlane.transform.parent.position - central.cam.transform.position).normalized;
				debugLine.transform.rotation = Quaternion.LookRotation(debugPlane.transform.up, cameraToPlane);
				if (!newGizmo)
				{
					// The threshold shrinks by 12 degrees per second from 5° upward, by 5 between
					// 1° and 5°, and by 60 below 1°. Once it is at or below 0.3° it is fixed at
					// 0.02°. For example, 45° falls to 5° in about 3.3 seconds.
					int shrinkRate = ((gridAngle < 5f) ? ((gridAngle >= 1f) ? 5 : 60) : 12);
					if (gridAngle > 0.3f)
					{
						gridAngle -= shrinkRate * Time.deltaTime;
					}
					else
					{
						gridAngle = 0.02f;
					}
				}
				else
				{
					// On the first frame, the threshold is the mouse angle clamped to 1°..45°, and
					// a step follows at once.
					gridAngle = Mathf.Clamp(mouseAngle, 1f, 45f);
				}
				if (newGizmo || mouseAngle >= gridAngle)
				{
					// The angle passed to DoRotate is the rotation grid step, not the measured mouse angle.
					DoRotate(up, 1f / gridR);
					newGizmo = false;
					// After each step, the origins, the plane and the ring gizmos are re-anchored
					// at the new pivot, so the next angle is measured from there.
					motherOrigin = GetPivot();
					debugPlane.position = motherOrigin + Vector3.down;
					debugPlane.transform.rotation = Quaternion.identity;
					debugPlane.transform.LookAt(motherOrigin + central.cam.transform.forward, up);
					angleOrigin = ScreenPointWithPlane(up, Input.mousePosition);
					motherOrigin = GetPivot();
					ScaleGizmo();
					ResetRotationGizmoRotation();
					SetRotationGizmoSingleObjectSelectedPosition();
					SetMotherPosition(GetPivot());
					PlaceDynamicObject mainDynamicScript = central.dynamicPlacer.mainDynamicScript;
					if ((bool)mainDynamicScript && (bool)mainDynamicScript.gameObject)
					{
						NavigateSelectionUIDGizmo(grab: false);
					}
				}
			}
			else
			{
				// Each gizmo moves along its own axes: X, Y or Z alone, or the two axes named by a
				// plane gizmo.
				bool movesX = currentGizmo == Xgizmo || currentGizmo == XZgizmo || currentGizmo == XYgizmo || currentGizmo == RXgizmo;
				bool movesZ = currentGizmo == Zgizmo || currentGizmo == XZgizmo || currentGizmo == YZgizmo || currentGizmo == RZgizmo;
				bool movesY = currentGizmo == Ygizmo || currentGizmo == XYgizmo || currentGizmo == YZgizmo || currentGizmo == RYgizmo;
				Vector3 position = Vector3.zero;
				if (newGizmo)
				{
					newGizmo = false;
					// The first frame scales the plane and places it 300 units in the negative
					// direction of each moved axis, then takes the mouse's starting point on the
					// camera-facing plane.
					Vector3 planeScale = new Vector3(300f, 300f, 300f);
					if (movesX)
					{
						position.x = -300f;
					}
					if (movesZ)
					{
						position.z = -300f;
					}
					if (movesY)
					{
						position.y = -300f;
					}
					debugPlane.localScale = planeScale;
					debugPlane.position = motherOrigin + position;
					debugPlane.transform.rotation = Quaternion.identity;
					debugPlane.transform.LookAt(motherOrigin + central.cam.transform.forward);
					dragGizmoOrigin = ScreenPointWithPlane(Vector3.zero, Input.mousePosition);
				}
				// Each moved axis, Y included, rounds to grid and the others stay at 0; with grid
				// 4, an offset of 5.6 becomes 4.
				Vector3 dragOffset = ScreenPointWithPlane(Vector3.zero, Input.mousePosition) - dragGizmoOrigin;
				if (movesX)
				{
					dragOffset.x = Round(dragOffset.x, grid);
				}
				else
				{
					dragOffset.x = 0f;
				}
				if (movesZ)
				{
					dragOffset.z = Round(dragOffset.z, grid);
				}
				else
				{
					dragOffset.z = 0f;
				}
				if (movesY)
				{
					dragOffset.y = Round(dragOffset.y, grid);
				}
				else
				{
					dragOffset.y = 0f;
				}
				// The blocks receive only the change since the previous frame, so rounded steps are
				// never applied twice.
				SetMotherPosition(motherOrigin + dragOffset);
				DoTranslate(dragOffset - rememberTranslation);
				rememberTranslation = dragOffset;
				if (cycleGridYDebounce)
				{
					// The debounce is cleared at once, so the re-anchor happens a single time per
					// cycle.
					DidCycleGridY();
					if ((bool)central.dynamicPlacer.mainDynamicScript)
					{
						dragGizmoOrigin = ScreenPointWithPlane(Vector3.zero, Input.mousePosition);
					}
					else
					{
						dragGizmoOrigin = GetPivot();
					}
					motherOrigin = GetPivot();
					newGizmo = false;
				}
			}
			// A right click snaps the pivot and ends the grab; G ends it and calls
			// SelectGrabGizmo, which holds the Y gizmo again from the current pivot.
			if (Input.GetMouseButtonDown(1))
			{
				SnapToGridXZ();
			}
			else if (Input.GetKeyDown(KeyCode.G))
			{
				GrabGizmo();
				SelectGrabGizmo();
			}
		}
		else
		{
			// With no gizmo held, the grab state is cleared.
			GrabGizmo();
		}
	}

	/// <summary>
	/// angle is in degrees, as RotateAround takes it.
	/// </summary>
	public void DoRotate(Vector3 up, float angle)
	{
		for (int i = 0; i < central.selectedPrefabs.Count; i++)
		{
			PlaceDynamicObject placeDynamicObject = central.selectedPrefabs[i];
			if ((bool)placeDynamicObject)
			{
				// A moving rigid body is reset only without a mouse, with no indicator arrow
				// hovered, and while the ESCAPE knob's down state is held.
				if (!IndicatorArrow.isAnyIndicatorArrowHovered && !central.isUsingMouse && LevelEditor.Instance.ESCAPE_knob.down.isDown)
				{
					ReflectionUtilities.InvokePrivateMethod(placeDynamicObject.GetComponent<RigidParent>(), "ResetRigidBodyInMotion");
				}
				if (useGlobalRotation)
				{
					// Global rotation turns around the given axis through the pivot; local
					// rotation turns each block around its own up direction.
					placeDynamicObject.transform.RotateAround(GetPivot(), up, angle);
				}
				else
				{
					placeDynamicObject.transform.RotateAround(GetPivot(), placeDynamicObject.transform.up, angle);
				}
			}
		}

		// Merge cells from central.dynamicMergeTerrain are turned around the same pivot by the
		// same axis rule.
		for (int j = 0; j < central.dynamicMergeTerrain.GetMergeCellsOrNull().Count; j++)
		{
			PlaceDynamicObject placeDynamicObject2 = central.dynamicMergeTerrain.GetMergeCellsOrNull()[j];
			if ((bool)placeDynamicObject2)
			{
				if (central.selectedPrefabs.Contains(placeDynamicObject2) && !IndicatorArrow.isAnyIndicatorArrowHovered && !central.isUsingMouse && LevelEditor.Instance.ESCAPE_knob.down.isDown)
				{
					ReflectionUtilities.InvokePrivateMethod(placeDynamicObject2.GetComponent<RigidParent>(), "ResetRigidBodyInMotion");
				}
				if (useGlobalRotation)
				{
					placeDynamicObject2.transform.RotateAround(GetPivot(), up, angle);
				}
				else
				{
					placeDynamicObject2.transform.RotateAround(GetPivot(), placeDynamicObject2.transform.up, angle);
				}
			}
		}
	}

	public void UnHoverAll()
	{
		foreach (LEV_SingleGizmo allGizmo in central.dynamicPlacer.allGizmos)
		{
			allGizmo.isHover = false;
		}
		// Unhovering also rescales the gizmos.
		ScaleGizmo();
	}

	public void HoverGizmo(Transform gizmo)
	{
		if ((bool)gizmo)
		{
			gizmo.GetComponent<LEV_SingleGizmo>().isHover = true;
		}
	}

	public bool invopen()
	{
		// A missing inventory counts as closed.
		return inventory != null && inventory.activeSelf;
	}

	/// <summary>
	/// Rounds to the nearest multiple of step, e.g. 1.3 with step 0.5 gives 1.5.
	/// </summary>
	public float Round(float value, float step)
	{
		return Mathf.Round(value / step) * step;
	}

	public Vector3 Round(Vector3 value, float step)
	{
		return new Vector3(Round(value.x, step), Round(value.y, step), Round(value.z, step));
	}

	/// <summary>
	/// Where the mouse ray meets the plane through the drag's origin with the given normal; a zero
	/// normal means the plane faces the camera. The plane stays put while the gizmo moves.
	/// </summary>
	public Vector3 ScreenPointWithPlane(Vector3 normal, Vector3 screenPoint)
	{
		Ray ray = central.cam.ScreenPointToRay(screenPoint);
		if (normal == Vector3.zero)
		{
			normal = -central.cam.transform.forward;
		}
		float facing = Vector3.Dot(ray.direction, normal);
		// A ray almost parallel to the plane has no usable hit, so the origin itself is returned.
		if (Mathf.Abs(facing) < 0.0001f)
		{
			return motherOrigin;
		}
		// The hit distance along the ray is (motherOrigin minus ray origin)·normal divided by
		// direction·normal.
		return ray.origin + ray.direction * (Vector3.Dot(motherOrigin - ray.origin, normal) / facing);
	}

	/// <summary>
	/// Moves the gizmo onto the main dynamic block, or else onto the selection's pivot; on a grab
	/// the drag starts from there.
	/// </summary>
	public void NavigateSelectionUIDGizmo(bool grab)
	{
		PlaceDynamicObject mainDynamicScript = central.dynamicPlacer.mainDynamicScript;
		SetMotherPosition(mainDynamicScript != null ? mainDynamicScript.transform.position : central.repivotize.transform.position);
		if (grab)
		{
			motherOrigin = GetPivot();
			newGizmo = true;
		}
	}

	/// <summary>
	/// Moves the selected blocks together.
	/// </summary>
	public void DoTranslate(Vector3 translation)
	{
		foreach (BlockProperties block in central.selection.list)
		{
			// Every block gets the same offset, so the spacing between them is kept.
			block.transform.position += translation;
		}
	}
}
