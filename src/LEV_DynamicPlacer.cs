using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

/// <summary>
/// Places and moves dynamic blocks: the main one being edited, what the mouse ray hits, the
/// gizmos, the merge cells, and whether the main block rests on the ground.
/// </summary>
public class LEV_DynamicPlacer : MonoBehaviour
{
    public LEV_LevelEditorCentral central;

    public PlaceDynamicObject mainDynamicScript;

    public RaycastHit? raycast;

    public LayerMask raycastLayers = ~0;

    public GameObject dynamicPlaceSymbolsHolder;

    public List<LEV_SingleGizmo> allGizmos = new List<LEV_SingleGizmo>();

    public List<PlaceDynamicObject> mergeCells = new List<PlaceDynamicObject>();

    public UnityEvent<int> onNewBlockCreated = new UnityEvent<int>();

    public bool isHoveringUI;

    public bool isGrabbingGizmo;

    public bool isGrabbingDynamic;

    public bool debug;

    public float groundDistance = 0.1f;

    public void Update()
    {
        raycast = null;
        if (central.cam == null)
        {
            return;
        }
        Ray ray = central.cam.ScreenPointToRay(Input.mousePosition);
        if (Physics.Raycast(ray.origin, ray.direction, out RaycastHit hit, 160000f, raycastLayers))
        {
            raycast = hit;
        }
        HoverClickScript(ray);
    }

    /// <summary>
    /// Tells the click script what the mouse is over, on its layers: a gizmo of the selection
    /// (kept while one is held), else a block, else nothing, which a held button clicks.
    /// </summary>
    private void HoverClickScript(Ray ray)
    {
        LEV_ClickScript click = central.click;
        if (!central.movementGizmo.isGrabbing)
        {
            LEV_SingleGizmo gizmo = null;
            if (central.selection.list.Count > 0 && Physics.Raycast(ray.origin, ray.direction, out RaycastHit gizmoHit, 160000f, click.gizmoLayer))
            {
                gizmo = gizmoHit.collider.GetComponent<LEV_SingleGizmo>();
            }
            foreach (LEV_SingleGizmo single in allGizmos)
            {
                single.isHover = single == gizmo && !single.disableMouseDetection;
            }
            click.isHoveringGizmo = gizmo != null && gizmo.isHover;
            if (!click.isHoveringGizmo)
            {
                click.DidNotHitGizmo();
            }
        }
        if (!click.isHoveringGizmo && Physics.Raycast(ray.origin, ray.direction, out RaycastHit buildingHit, 160000f, click.buildingLayer) && buildingHit.collider.GetComponentInParent<BlockProperties>() != null)
        {
            click.isHoveringBuilding = true;
            click.hoveredBuilding = buildingHit.transform;
        }
        else
        {
            click.DidNotHitBuilding();
        }
        click.isClickedNothing = !click.isHoveringGizmo && !click.isHoveringBuilding && !isHoveringUI && Input.GetKey(KeyCode.Mouse0);
    }

    public Vector3 GetPivot()
    {
        return mainDynamicScript != null ? mainDynamicScript.transform.position : Vector3.zero;
    }

    public void TRANSLATE(Vector3 position)
    {
        if (mainDynamicScript != null)
        {
            mainDynamicScript.transform.position = position;
        }
    }

    public void ROTATE(Vector3 eulerAngles)
    {
        if (mainDynamicScript != null)
        {
            mainDynamicScript.transform.eulerAngles = eulerAngles;
        }
    }

    public List<PlaceDynamicObject> GetMergeCellsOrNull()
    {
        return mergeCells;
    }

    /// <summary>
    /// True when there is no main block, or something lies just below it.
    /// </summary>
    public bool IsTouchingGround(bool includeTriggers)
    {
        if (mainDynamicScript == null)
        {
            return true;
        }
        foreach (RaycastHit hit in Physics.RaycastAll(mainDynamicScript.transform.position, Vector3.down, groundDistance, raycastLayers))
        {
            if (includeTriggers || !hit.collider.isTrigger)
            {
                return true;
            }
        }
        return false;
    }

    public void OnGrabGizmo()
    {
        isGrabbingGizmo = true;
    }

    public void OnGizmoRelease()
    {
        isGrabbingGizmo = false;
    }

    /// <summary>
    /// A click on a dynamic block makes it the main block and grabs it.
    /// </summary>
    public void OnBuildingClick_grabDynamic()
    {
        if (raycast != null)
        {
            PlaceDynamicObject clicked = raycast.Value.transform.GetComponentInParent<PlaceDynamicObject>();
            if (clicked != null)
            {
                mainDynamicScript = clicked;
            }
        }
        isGrabbingDynamic = true;
    }

    public void OnReleaseDynamic()
    {
        isGrabbingDynamic = false;
    }
}
