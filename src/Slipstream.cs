/*
 * Every tenth physics step, a grounded car scans for objects in front of it and turns slipstream
 * on when it hits any; particles show while slipstream is on. Slipstream is turned off, and the
 * MaxSpeed script reset, above 160 km/h or when the car is airborne with a max speed over 100.
 * defaultMaxSpeed records the max speed seen while grounded, for the debug log.
 */
using UnityEngine;
using Rewired;

public class Slipstream : MonoBehaviour
{
    public PlayerManager manager;

    public New_ControlCar cc;

    public MaxSpeed maxSpeedScript;


    /// <summary>
    /// Filled from MaxSpeed only while it is still 100 or less. The first grounded scan usually
    /// records it, and later scans keep that value.
    /// </summary>
    public float defaultMaxSpeed;

    public LayerMask hitThisMask;

    /// <summary>
    /// Counts every FixedUpdate. Scans run when it is a multiple of 10, that is on steps 0, 10, 20
    /// and so on.
    /// </summary>
    public int ticker = 0;

    public float slipStreamMaxSpeed;

    public UnityParticlesBridge slipStreamParticles;

    public Vector3 slipStreamLocation;
    public Vector3 invertedSlipStreamLocation;

    public bool isSlipstream;

    public void Awake()
    {
        cc = GetComponent<New_ControlCar>();
    }

    //called in from car with UnityEvents, props to car


    public void DisableSlipstream()
    {
        maxSpeedScript.ResetSpeed();

        isSlipstream = false;
    }

    public void EnableSlipstream(RaycastHit hit)
    {
        //slipstream max speed

        isSlipstream = true;
    }

    public void FixedUpdate()
    {
        //stops slipstreaming if we go this speed
        if(cc.kmh > 160f)
        {
            // Checked every step, before the scan, so a scan hit in the same step can switch
            // slipstream back on.
            DisableSlipstream();
        }

        //every 10 frames scan the area
        if (ticker % 10 == 0)
        {
            if (cc.grounded)
            {
                //if our default max speed isnt at the least 100kmh (so when de-slipstreaming we get back to not broken default)
                if(defaultMaxSpeed <= 100f)
                {
                    // Refreshed only while the stored value is 100 or less, so a raised slipstream
                    // max speed is not stored as the default.
                    defaultMaxSpeed = maxSpeedScript.currentMaxSpeed;
                }
                

                int amountOfHits = 0;

                // Each cast starts at the car's position minus slipStreamLocation and runs 40
                // units along world forward, against hitThisMask only.
                RaycastHit[] hitsForward = Physics.RaycastAll(transform.position - slipStreamLocation, Vector3.forward, 40f, hitThisMask);
                RaycastHit[] hitsBackward = Physics.RaycastAll(transform.position - slipStreamLocation, Vector3.forward, 40f, hitThisMask);

                foreach (var hit in hitsForward)
                {
                    // The car's own object is skipped. Every other hit is counted and turns
                    // slipstream on.
                    if (hit.collider.gameObject != gameObject)
                    {
                        amountOfHits += 1;
                        
                        EnableSlipstream(hit);
                       
                    }
                }

                foreach (var hit in hitsBackward)
                {
                    if (hit.collider.gameObject != gameObject)
                    {
                        amountOfHits += 1;
                        // Mirrors the offset on x and z for the debug lines drawn behind the car.
                        invertedSlipStreamLocation = new Vector3(-slipStreamLocation.x, slipStreamLocation.y, -slipStreamLocation.z);

                        EnableSlipstream(hit);
                        
                    }
                }

                if (amountOfHits > 0)
                {
                    // Each line grows by 20 units per hit; for example, 3 hits draw 60 units.
                    Debug.DrawLine(transform.position + slipStreamLocation, transform.position + slipStreamLocation + (Vector3.forward * 20f) * amountOfHits, color: Color.red, duration: 1f);
                    Debug.DrawLine(transform.position - slipStreamLocation, transform.position - slipStreamLocation + (Vector3.forward * 20f) * amountOfHits, color: Color.red, duration: 1f);
                }

                Debug.DrawLine(transform.position + invertedSlipStreamLocation, transform.position + invertedSlipStreamLocation + (-Vector3.forward * 20f) * amountOfHits, color: Color.red, duration: 1f);
                Debug.DrawLine(transform.position - invertedSlipStreamLocation, transform.position - invertedSlipStreamLocation + (-Vector3.forward * 20f) * amountOfHits, color: Color.red, duration: 1f);

            } 
            else
            {
                //if airborn and in max speed
                if(maxSpeedScript.currentMaxSpeed > 100f && isSlipstream == true)
                {
                    // Turning off happens only here and above 160 km/h. Scans that find nothing do
                    // not switch slipstream off.
                    DisableSlipstream();
                    Debug.LogError("Airborner, taking back speed to " + defaultMaxSpeed , gameObject);
                }
            }


            
        }

        // Synced every step, so the particles follow isSlipstream even between scans.
        slipStreamParticles.enabled = isSlipstream;
        ++ticker;
    }
}
