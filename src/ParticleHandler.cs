/*
 * Holds one wheel's particle emitters for each surface and the last grounded, slipping and surface
 * state it saw, so a change can be detected. In testing mode, Start copies the test surface into
 * the current one and attaches a New_CustomWheel to each child that has a WheelCollider.
 * SomethingChanged takes a snapshot of the wheel script's grounded, slipping and material ID
 * state, together with the current particle type.
 */
using UnityEngine;

public class ParticleHandler : MonoBehaviour
{
    [Header("Wheel Reference")]
    public New_CustomWheel wheelScript;

    [Header("Testing")]
    public bool isTesting = false;
    public SurfaceParticleType currentTestingSurface;
    public SurfaceParticleType prevTestingSurf;

    public bool isTestSlipping = false;
    public bool prevTestSlip = false;


    public Rigidbody testRigidbody;
    public Skrrt lowGraphicsSkrrt;



    [Header("Particles New")]
    public UnityParticlesBridge tarmacSlipParticles;

    public UnityParticlesBridge iceRegularParticles;

    public UnityParticlesBridge grassSlipParticles;
    public UnityParticlesBridge grassRegularParticles;

    public UnityParticlesBridge sandSlipParticles;
    public UnityParticlesBridge sandRegularParticles;
    
    public UnityParticlesBridge snowSlipParticles;
    public UnityParticlesBridge snowRegularParticles;

    public UnityParticlesBridge mudSlipParticles;
    public UnityParticlesBridge mudRegularParticles;

    public UnityParticlesBridge fleshSlipParticles;
    public UnityParticlesBridge fleshRegularParticles;

    public UnityParticlesBridge soapRegularSlipParticles_U;

    public bool previousSlipping;
    public bool previousGrounded;



    public MaterialHolder currentSurface;
    public SurfaceParticleType currentSurfaceParticle;

    public int previousSurfaceID;
    public SurfaceParticleType previousSurfaceParticle;

    public void Awake()
    {
    }

    public Rigidbody GetRigidbody()
    {
        // Returns the test rigidbody from the inspector, whether or not testing is on.
        return testRigidbody;
    }

    public void Start()
    {
        if (isTesting)
        {
            prevTestingSurf = currentTestingSurface;

            // In testing mode the component is switched on, and the current particle type comes
            // from the test surface.
            this.enabled = true;
            currentSurfaceParticle = currentTestingSurface;

            foreach (Transform child in transform)
            {

                if (child.GetComponent<WheelCollider>())
                {
                    // Each child with a WheelCollider gets a new wheel script. If there are
                    // several such children, wheelScript keeps the last one added.
                    wheelScript = child.gameObject.AddComponent<New_CustomWheel>();
                }

            }
        }
    }

    public void StartSlipping()
    {

    }

    public void StopSlipping()
    {

    }

    public void NewSurface()
    {

    }

    public void SomethingChanged()
    {
        // Needs wheelScript to be set, either in the inspector or by testing Start. The ID read
        // also needs wheelScript.hitMaterial to be non-null.
        previousGrounded = wheelScript.grounded;
        previousSlipping = wheelScript.isSlipping;

        previousSurfaceID = wheelScript.hitMaterial.materialID;
        previousSurfaceParticle = currentSurfaceParticle;
    }

    public void Update()
    {
    }

    public void TestUpdate()
    {

    }
}
