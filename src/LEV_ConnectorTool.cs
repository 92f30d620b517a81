/*
 * Makes connections by mouse. A click on a two-way connector grabs it and moves the preview there.
 * A second click on another connector asks that block's ConnectorManager to connect the two, with
 * the clicked connector's type setting the direction. A click on anything else drops the grab.
 * currentConnectionFilter is read by each connector's CheckFilter.
 */
using System.Linq;
using System.Runtime.CompilerServices;
using Newtonsoft.Json;
using UnityEngine;
using UnityEngine.Events;

public partial class LEV_ConnectorTool : MonoBehaviour
{
	[Header("Components")]
	public LEV_LevelEditorCentral central;
	public Transform connectorPreview;

	[HideInInspector] public ConnectionTypeEnum currentConnectionFilter;
	[HideInInspector] public Connector_Base currentlyGrabbedConnector;
	
	public UnityEvent connectorToolEnabled;
	public UnityEvent connectorToolDisabled;
	public UnityEvent connectorToolCheckTypeFilters;
	
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Awake()
	{
		// Inside the editor, the tool starts disabled.
		if (BlockProperties.EditorIsEditor(FindObjectOfType<LEV_LevelEditorCentral>()))
		{
			DisableConnectorTool();
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Update()
	{
		// A click on a connector (they sit on the gizmo layer) grabs it, or joins the grabbed one
		// to it; a click elsewhere lets the grabbed one go.
		if (!Input.GetKeyDown(KeyCode.Mouse0))
		{
			return;
		}
		Ray ray = central.cam.ScreenPointToRay(Input.mousePosition);
		// Casts through every hit on the gizmo layer up to 160000 units, nearest first, and takes
		// the first hit that has a Connector_Base; nearer hits without one are passed over.
		Connector_Base clicked = Physics.RaycastAll(ray.origin, ray.direction, 160000f, central.click.gizmoLayer).OrderBy(hit => hit.distance)
			.Select(hit => hit.collider.GetComponent<Connector_Base>()).FirstOrDefault(connector => connector != null);
		if (clicked != null)
		{
			if (currentlyGrabbedConnector == null)
			{
				SelectedAConnector(clicked);
			}
			else
			{
				// ClickedGizmo then reads the connector back from movementGizmo.clickedObject.
				central.SetClickedObject(clicked.gameObject);
				ClickedGizmo();
			}
		}
		else
		{
			ClickedNotGizmo();
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void SelectedAConnector(Connector_Base connectorWeJustClicked)
	{
		if (currentlyGrabbedConnector == null)
		{
			// Only two-way connectors can be grabbed; a click on any other kind is ignored.
			if (IsTwoWayConnection(connectorWeJustClicked.connectionType))
			{
				currentlyGrabbedConnector = connectorWeJustClicked;
				connectorPreview.position = connectorWeJustClicked.transform.position;
				
				FindObjectOfType<LEV_LevelEditorCentral>().SetClickedObject(connectorPreview.gameObject);
			}
		}
		else
		{
			// The clicked block must carry a connector template edit; any other edit type makes
			// this cast throw.
			BlockEdit_v18_ConnectorTemplate blockEdit = (BlockEdit_v18_ConnectorTemplate) connectorWeJustClicked.GetComponentInParent<BlockEdit>().GetBlockEditV18();
			
			ConnectorManager manager = connectorWeJustClicked.GetComponentInParent<BlockProperties>().connectorManager;
			
			Connector_Base origin = connectorWeJustClicked;
			Connector_Base target = currentlyGrabbedConnector;
			
			// By default the clicked connector is the origin and the grabbed one the target; a
			// reversed clicked type swaps them.
			if (IsReversedConnection(connectorWeJustClicked.connectionType))
			{
				origin = currentlyGrabbedConnector;
				target = connectorWeJustClicked;
			}
			
			Debug.Log(origin.connectionType + " | " + target.connectionType + " | " + IsTwoWayConnection(connectorWeJustClicked.connectionType) + " | " + connectorWeJustClicked.connectionType);
			
			if (IsTwoWayConnection(connectorWeJustClicked.connectionType))
			{
				// Joining a connector to itself is skipped, and the grab stays in place.
				if (origin.GetBlockUID() == target.GetBlockUID() && origin.GetConnectorID() == target.GetConnectorID())
				{
					return;
				}
			}
			
			manager.ConnectTwoConnectors(origin, target);
			
			// The grab ends only after the manager has been asked to connect.
			currentlyGrabbedConnector = null;
			connectorPreview.position = Vector3.zero;
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public bool IsTwoWayConnection(ConnectionTypeEnum from)
	{
		if (from == ConnectionTypeEnum.TwoWayNormal || from == ConnectionTypeEnum.TwoWayReversed)
		{
			return true;
		}

		return false;
	}
	
	[MethodImpl(MethodImplOptions.NoInlining)]
	public bool IsReversedConnection(ConnectionTypeEnum from)
	{
		if (from == ConnectionTypeEnum.TwoWayReversed)
		{
			return true;
		}

		return false;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void ClickedGizmo()
	{
		if (currentlyGrabbedConnector != null)
		{
			SelectedAConnector(central.movementGizmo.clickedObject.GetComponent<Connector_Base>());
		}
	}
	
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void ClickedNotGizmo()
	{
		if (currentlyGrabbedConnector != null)
		{
			StopQueue();
			
			currentlyGrabbedConnector = null;
			connectorPreview.position = Vector3.zero;
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void EnableConnectorTool()
	{
		// Enabling the tool drops any grab left over before listeners run.
		StopQueue();
		
		connectorToolEnabled.Invoke();
	}
	
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void DisableConnectorTool()
	{
		connectorToolDisabled.Invoke();
	}

	/// <summary>
	/// Drops a connection in progress: nothing stays grabbed and the preview goes back home.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void StopQueue()
	{
		currentlyGrabbedConnector = null;
		connectorPreview.position = Vector3.zero;
	}
}
