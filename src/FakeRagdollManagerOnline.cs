using System.Collections.Generic;
using System.Security.Cryptography;
using UnityEngine;
using ZeepkistClient;

public class FakeRagdollManagerOnline : MonoBehaviour
{
    public NetworkedZeepkistGhost ghost;

    [Header("Transforms")]
    public Transform physicalTransform;

    /// <summary>
    /// Each base part has a visual counterpart for the same limb below; the base top is a
    /// Transform, while the other base parts are Rigidbodies.
    /// </summary>
    public Rigidbody baseRigidbody;
    public Transform baseTop;
    public Rigidbody baseLeftArm;
    public Rigidbody baseRightArm;
    public Rigidbody baseLeftLeg;
    public Rigidbody baseRightLeg;
    public Rigidbody baseBottom;

    public Transform visualTop;
    public Transform visualLeftArm;
    public Transform visualRightArm;
    public Transform visualLeftLeg;
    public Transform visualRightLeg;
    public Transform visualBottom;

    public GameObject visualCharacter;

    public bool started = false;
    public Vector3 offset;

    public List<RagdollPosePosition> posePositions;

    public float enableTicker;

    public void SetDead()
    {
    }

    public void SetAlive()
    {
    }

    public void DoSetup()
    {
    }

    public void SetupPoses()
    {
    }

    public void ResetRagdollPose()
    {
    }

    public void WarpInstantly()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }

    private void FixedUpdate()
    {
    }
}
