using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Parent of a block's rigid bodies: in the editor it keeps them at rest, and it shows the
/// chosen barrier pieces of a road.
/// </summary>
public class RigidParent : MonoBehaviour
{
    public List<Rigidbody> bodies = new List<Rigidbody>();

    public List<GameObject> barriers0 = new List<GameObject>();
    public List<GameObject> barriers1 = new List<GameObject>();

    // Also called by the block right after it has reset its editor object.
    public void FixedUpdate()
    {
        ResetRigidBodyInMotion();
    }

    private void ResetRigidBodyInMotion()
    {
        foreach (Rigidbody body in bodies)
        {
            if (body != null)
            {
                body.velocity = Vector3.zero;
                body.angularVelocity = Vector3.zero;
            }
        }
    }

    /// <summary>
    /// Shows barrier piece barrier0 on the first side and barrier1 on the second; other pieces hide.
    /// </summary>
    public void SetBarrierVisuals(int barrier0, int barrier1)
    {
        for (int i = 0; i < barriers0.Count; i++)
        {
            barriers0[i].SetActive(i == barrier0);
        }
        for (int i = 0; i < barriers1.Count; i++)
        {
            barriers1[i].SetActive(i == barrier1);
        }
    }
}
