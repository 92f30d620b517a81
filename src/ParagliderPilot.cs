/*
 * Shows, hides and sets up the look of a paraglider attached to a car. SetupGlider passes the
 * cosmetics' paraglider to SetupParaglider, which copies that object's meshes, textures, offset,
 * scales and spin onto the glider and wire objects. Start caps the car rigidbody's angular speed,
 * gives the glider the default material and hides it. EnableParaglider and DisableParaglider
 * switch the renderers, collider, trails, arm animators and tailfin together, with isDisabled as
 * the guard. BreakGlider hides the glider and plays a snap sound, once each time canBreak is set.
 */
using UnityEngine;

public class ParagliderPilot : MonoBehaviour
{
    [Header("Compoments")]
    public New_ControlCar cc;
    public MeshFilter gliderMesh;
    public MeshRenderer gliderRenderer;

    public MeshFilter wireMesh;
    public MeshRenderer wireRenderer;

    public Collider gliderCollider;
    public TrailRenderer trail1;
    public TrailRenderer trail2;
    public AnimateArmsLine arms1;
    public AnimateArmsLine arms2;
    public Transform arm1_target;
    public Transform arm2_target;
    public Transform tailfin;

    [Header("Flying Values")]
    public float flyingness = 0f;
    public bool canBreak = false;

    [Header("Paraglide Physics")]
    public float minLiftVelocity = 240f;
    public float maxLiftVelocity = 340f;
    public float gravityDefierMulitplier = 1f;
    public float driftForce = 1f;

    public float tailfinForceYaw = 1f;
    public float tailfinForcePitch = 1f;
    public float tailfinPitchAngle = 30f;

    public float pitchForce = 1f;
    public float rollForce = 1f;
    public float autosteerForce = 1f;
    public float maxRollVelocity = 20f;

    public Vector3 liftGeneratingLocalVelocity;
    public Vector3 liftGeneratingScaler;
    public Vector3 tailfinLocalVelocity;

    public bool isDisabled = false;

    /// <summary>
    /// Trail settings of the glider.
    /// </summary>
    [System.Serializable]
    public class FlyingTrails
    {
        public bool fadeTrail = true;
    }

    public FlyingTrails fu = new FlyingTrails();

    public void SetupGlider(CosmeticsV16 cosmetics)
    {
        SetupParaglider(cosmetics.paraglider);
    }

    public void Start()
    {
        // Caps the car rigidbody's angular speed at 7 radians per second and sets the car's
        // maxDownards to 30.
        cc.gameObject.GetComponent<Rigidbody>().maxAngularVelocity = 7f;
        cc.maxDownards = 30f;

        
        // sharedMaterial assigns the default material without copying it. The .material access in
        // SetupParaglider later gives each renderer its own instance before changing its texture.
        gliderRenderer.sharedMaterial = Object_Paraglider.defaultGliderMaterial;
        // isDisabled starts false, so this call runs the full hide. The glider stays off until
        // EnableParaglider is called.
        DisableParaglider("glider fine");

    }

    public void FixedUpdate()
    {
        Rigidbody rb = cc.gameObject.GetComponent<Rigidbody>();
    }

    public void SetupParaglider(Object_Paraglider paragliderObject)
    {
        gliderMesh.mesh = paragliderObject.gliderMesh.sharedMesh;
        wireMesh.mesh = paragliderObject.wireMesh.sharedMesh;

        // Reading .material gives this renderer its own material instance, so changing the texture
        // here does not touch the shared default material.
        gliderRenderer.material.mainTexture = paragliderObject.gliderMaterial.miscTransform;
        wireRenderer.material.mainTexture = paragliderObject.wireMaterial.miscTransform;

        // The glider and the wire use the same vertical offset; only their scales differ.
        gliderMesh.transform.localPosition = new Vector3(0f, paragliderObject.gliderYOffset, 0f);

        gliderMesh.transform.localScale = Vector3.one * paragliderObject.gliderScale;
        wireMesh.transform.localScale = Vector3.one * paragliderObject.wireScale;

        gliderMesh.transform.localRotation = Quaternion.identity;
        wireMesh.transform.localRotation = Quaternion.identity;

        wireMesh.transform.localPosition = new Vector3(0f, paragliderObject.gliderYOffset * 1f, 0f);
        
        // The spin is applied once, as one fixed step's worth of rotation about local z. Because
        // the rotation was reset to identity just above, spin 90 with a 0.02 step leaves the
        // glider turned exactly 1.8 degrees.
        Vector3 m_EulerAngleVelocity = new Vector3(0, 0, paragliderObject.spin);
        Quaternion deltaRotation = Quaternion.Euler(m_EulerAngleVelocity * Time.fixedDeltaTime);
        gliderMesh.transform.rotation = gliderMesh.transform.rotation * deltaRotation;


    }

    public void BreakGlider(bool setState, string source)
    {
        // canBreak is cleared inside, so a second break does nothing until canBreak is set true
        // again.
        if(canBreak == true)
        {
            
            flyingness = 0f;

            canBreak = false;
            DisableParaglider(source);
            AudioManager.instance.Play("snap", gliderCollider.gameObject);
        }

    }

    public void EnableParaglider()
    {
        // The isDisabled guard makes repeated calls do nothing. It also keeps this method and
        // DisableParaglider toggling the same set of parts.
        if (isDisabled)
        {
            isDisabled = false;
            tailfin.GetComponent<MeshRenderer>().shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.On;
            
            gliderMesh.GetComponent<MeshRenderer>().enabled = true;
            gliderCollider.enabled = true;

            wireMesh.GetComponent<MeshRenderer>().enabled = true;

            trail1.enabled = true;
            trail2.enabled = true;
            arms1.enabled = true;
            arms2.enabled = true;
            tailfin.GetComponent<MeshRenderer>().enabled = true;

        }
    }

    public void DisableParaglider(string source)
    {
        if (!isDisabled)
        {
            isDisabled = true;
            // Disabling turns off the tailfin's shadows as well as its renderer; EnableParaglider
            // turns both back on.
            tailfin.GetComponent<MeshRenderer>().shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
            gliderMesh.GetComponent<MeshRenderer>().enabled = false;
            gliderCollider.enabled = false;

            wireMesh.GetComponent<MeshRenderer>().enabled = false;

            trail1.enabled = false;
            trail2.enabled = false;
            arms1.enabled = false;
            arms2.enabled = false;
            tailfin.GetComponent<MeshRenderer>().enabled = false;
        }
    }
}
