/*
 * Records the car rigidbody's change in velocity each physics step in acceleration. The wheel,
 * raycast, force and debug fields are not read by the methods shown here.
 */
using System.Collections.Generic;
using UnityEngine;
using TMPro;

public class SuperBottomOutForce : MonoBehaviour
{
    public PlayerManager manager;

    public Rigidbody rb;

    public New_CustomWheel rightFront;
    public New_CustomWheel leftFront;

    public float bottomTriggerDistance = 0.2f;
    public float raycastDistance = 3f;
    public float force = 10000f;

    //for some reason explodes when using anything else other than "ground" and "stage" (anything other than that breaks)
    public LayerMask layerMask;

    public List<string> ignoreGameObjects;

    public RaycastHit hit;

    public float previousHitDistance;

    public int downCounter;

    public float flyCounter;

    public Vector3 acceleration;

    public Vector3 lastVelocity;

    public GameObject debugShowFlying;
    public GameObject debugCanvas;
    public TextMeshProUGUI debugText;

    public void Awake()
    {
        // Replaces any mask set in the inspector with layers 0 and 1, which is the value 3.
        layerMask = 1 << 0 | 1 << 1;
    }

    public void FixedUpdate()
    {
        Vector3 difference;

        // This is the change per step, not divided by time: a z velocity going from 10 to 10.5
        // gives 0.5. The first step measures against zero, since lastVelocity starts empty.
        difference = rb.velocity - lastVelocity;

        lastVelocity = rb.velocity;

        acceleration = difference;



        
    }

    public void Update()
    {
        
    }

    public void OnDrawGizmosSelected()
    {
        
    }
}
