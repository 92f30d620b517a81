/*
 * Draws a line with an arrowhead at each end between two connector hubs and keeps it tied to the
 * blocks it joins. A block edit instantiates it and sets origin and target. RegisterEvents must
 * then be given the editor central, after which each hub's blockDestroyedEvent calls
 * DestroyVisualizer. When this object is destroyed, each remaining end's block edit is asked to
 * redraw, which clears that block's visualizers and rebuilds them from its stored connection
 * lists.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using TMPro;
using System.Runtime.CompilerServices;

public class ConnectionVisualizer : MonoBehaviour
{
    public LEV_LevelEditorCentral central;

    [Header("Auto Assigned Logic Bits")]
    public ConnectorHub_Base origin;
    public ConnectorHub_Base target;

    [Header("Components")]
    public List<Collider> collidersToDisableInEditMode;
    public Transform arrowheadAtOrigin;
    public Transform arrowheadAtTarget;

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void RegisterEvents(LEV_LevelEditorCentral _central)
    {
        // Without a central, the method returns before any listener is attached, so the line is
        // neither enabled nor drawn.
        if (_central == null)
        {
            if (central != null && central.debugMode) Debug.Log("(CONN VIS) RegisterEvents _central was supposed to be supplied bro");
            return;
        }

        central = _central;

        // An unset end is only logged; the other end still gets its listener.
        if (origin != null) origin.blockDestroyedEvent.AddListener(DestroyVisualizer);
        else if (_central.debugMode) Debug.Log("(CONN VIS) Something is wrong");
        
        if (target != null) target.blockDestroyedEvent.AddListener(DestroyVisualizer);
        else if (_central.debugMode) Debug.Log("(CONN VIS) Something is wrong");

        EnableColliders();

        DrawConnector();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void DisableColliders()
    {
        for (int i = 0; i < collidersToDisableInEditMode.Count; i++)
        {
            collidersToDisableInEditMode[i].enabled = false;
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void EnableColliders()
    {
        for (int i = 0; i < collidersToDisableInEditMode.Count; i++)
        {
            collidersToDisableInEditMode[i].enabled = true;
        }
    }

    /// <summary>
    /// Redraw rather than plain removal: the block edit destroys all of its visualizers and
    /// recreates them, skipping any link whose block can no longer be found.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void DestroyConnectionsOnOriginAndTarget()
    {
        if (origin != null)
        {
            BlockEdit_v18_Connector_Base entry = origin.GetConnectorBlockEdit();
            if (entry != null) entry.ForceRedrawConnectionVisualizers();
        }
        
        if (target != null)
        {
            BlockEdit_v18_Connector_Base entry = target.GetConnectorBlockEdit();
            if (entry != null) entry.ForceRedrawConnectionVisualizers();
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void DestroyVisualizer()
    {
        // Acts only when an end is gone. A destroyed Unity object compares equal to null, so this
        // catches a hub whose block was deleted. While both ends exist, the event leaves the line
        // in place.
        if (target == null || origin == null)
        {
            if (central.debugMode) Debug.Log("(CONN VIS) Power to the people, own a weapon! Her head blown off, exploded missile!");

            DestroyImmediate(gameObject);

            if (origin != null)
            {
                BlockEdit_v18_Connector_Base blockedit = origin.GetConnectorBlockEdit();
                if (blockedit != null) blockedit.ForceRedrawConnectionVisualizers();
            }
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void DrawConnector()
    {
        if (origin != null && target != null)
        {
            // Apply properties from the connections
            transform.position = origin.gameObject.transform.position;
            transform.rotation = origin.gameObject.transform.rotation;

            // The offset is along the origin's right axis, since the rotation was just copied from
            // it. With the origin at (0,0,0) and right = (1,0,0), the visualizer sits at
            // (-0.07,0,0) and the origin arrowhead at (0.07,0,0). The target arrowhead is pulled
            // 0.1 back along the same axis.
            transform.position += transform.right * -0.07f;

            // Lastly, grab the line renderer. This will link from origin to destination
            // and maintain the link. 
            
            LineRenderer line = GetComponent<LineRenderer>();
            // Point 0 is the origin hub and point 1 the target hub; GetComponent needs a
            // LineRenderer on this same object.
            line.SetPosition(0, origin.gameObject.transform.position);
            line.SetPosition(1, target.gameObject.transform.position);

            arrowheadAtOrigin.position = origin.gameObject.transform.position + (transform.right * 0.07f);
            arrowheadAtTarget.position = target.gameObject.transform.position + (transform.right * -0.1f);
        }
    }

    public void OnDestroy()
    {
        // Runs for any destruction, including the one DestroyVisualizer starts, so both ends
        // rebuild their remaining links.
        DestroyConnectionsOnOriginAndTarget();
    }

}
