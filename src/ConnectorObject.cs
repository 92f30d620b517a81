/*
 * Draws one visual link between two connectors. RegisterEvents subscribes DrawConnector to both
 * ends' redraw events and draws once, and OnDestroy unsubscribes from whichever ends are still
 * set. With a target, the link sits midway between the two ends and turns green; without one, it
 * sits on the origin and turns white.
 */
using com.ootii.Messages;
using UnityEngine;
using UnityEngine.Events;
using System.Runtime.CompilerServices;

public class ConnectorObject : MonoBehaviour
{
    public Connector_Base origin; 
    public Connector_Base target;

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void RegisterEvents()
    {
        // Both origin and target must be set before this is called.
        origin.redrawConnectorObjects.AddListener(DrawConnector);
        target.redrawConnectorObjects.AddListener(DrawConnector);
        
        DrawConnector();
    }
    
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void DrawConnector()
    {
        // Without an origin there is nothing to place, so the visual is left as it is.
        if (origin == null)
        {
            return;
        }

        GetComponentInChildren<Animator>().enabled = false;

        if (target != null)
        {
            // The link sits at the midpoint; for ends at x = 0 and x = 4, that is x = 2.
            transform.position = Vector3.Lerp(origin.transform.position, target.transform.position, 0.5f);

            Vector3 directionVec = (origin.transform.position - target.transform.position);
            Quaternion rotation = Quaternion.FromToRotation(new Vector3(-1f, 0f, -1f), directionVec);

            transform.GetChild(0).GetComponentInChildren<Renderer>().material.color = Color.green;
        }
        else
        {
            transform.GetChild(0).GetComponentInChildren<Renderer>().material.color = Color.white;
            
            // With no target, the link sits on the origin itself.
            transform.position = origin.transform.position;
        }
    }
    
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnDestroy()
    {
        if (origin != null) origin.redrawConnectorObjects.RemoveListener(DrawConnector);
        if (target != null) target.redrawConnectorObjects.RemoveListener(DrawConnector);
    }
}
