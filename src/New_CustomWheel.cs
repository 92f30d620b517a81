using Newtonsoft.Json;
using TMPro;
using UnityEngine;
using UnityEngine.Rendering;

/// <summary>
/// Per-wheel suspension, grip and contact state. Each tuning group has normal, offroad and
/// paraglider variants that stand in for one another.
/// </summary>
public class New_CustomWheel : MonoBehaviour
{
    /// <summary>
    /// Debug for grounded checking
    /// </summary>
    public GameObject debugGroundedWheels;
    public TextMeshProUGUI debugScreen;
    public bool noDont;
    public New_ControlCar cc;
    /// <summary>
    /// Antiroll mandatories.
    /// </summary>
    public Transform antiRoll;
    public AntiRoll antiRollScript;
    /// <summary>
    /// References to neighbouring wheels, used for anti-roll and front/back pairing.
    /// </summary>
    public New_CustomWheel otherWheel;
    public New_CustomWheel frontWheel;
    public New_CustomWheel otherLengthWiseWheel;

    public bool isFrontWheel;
    public LayerMask layerMask;
    public Collider currentColliderWereOn;
    public bool chosenOne;
    [Header("Suspension")]
    public float suspensionLength;
    public float wheelRadius;
    public float springStrength;
    public float dampingCoefficient;
    public float suspensionSpeedMultiplier;
    public float suspensionSpeedMultiplierMin;
    public float suspensionSpeedMultiplierMax;
    public AnimationCurve suspensionSpeedCurve;
    public float antiRollStrength;

    [Header("Wheel Offroad")]
    public float suspensionLength_offroad;
    public float wheelRadius_offroad;
    public float springStrength_offroad;
    public float dampingCoefficient_offroad;
    public float antiRollStrength_offroad;
    public float maxGrip_offroad;
    public float dynamicGrip_offroad;
    public float offroad_backwards_lessgrip;
    public float magicExtraAntiRollDownForce;
    public float offroad_brakeFrictionCoeffcientMultiplier;

    [Header("Wheel Paraglider")]
    public float springStrength_paraglider;
    public float dampingCoefficient_paraglider;

    [Header("Wallride Suspension Multiplier")]
    public float minSusMultiplier;
    public float maxSusMultiplier;
    public float minAngularV;
    public float maxAngularV;
    public float angularVlerp;
    public float totalAngularVmultiplier;

    public float cosineDegrees;
    public float cosine;
    public float cosineMultiplier;
    public float previousHitPosition;
    /// <summary>
    /// Current point hit by raycast.
    /// </summary>
    public float currentHitPosition;

    public bool isHandbraked;
    /// <summary>
    /// Whether the wheels are grounded or not!
    /// </summary>
    public bool isGrounded;
    public bool fakeIsGrounded;
    /// <summary>
    /// How depressed the suspension is.
    /// </summary>
    public float depression;
    /// <summary>
    /// Attempted suspension depression to pass to animation clip, used as override.
    /// </summary>
    public float animationDepression;
    /// <summary>
    /// Whether we pass animation depression to clip.
    /// </summary>
    public bool useAnimationDepression;
    /// <summary>
    /// Force the suspension will exert when applied.
    /// </summary>
    public float suspensionForce;
    public float delta;
    public float lrpt;
    /// <summary>
    /// New spring strength after modifications.
    /// </summary>
    public float newSpringStrength;
    /// <summary>
    /// New damping after modifications.
    /// </summary>
    public float newDampStrength;
    /// <summary>
    /// Lerper for depression.
    /// </summary>
    public float dprslrpt;
    /// <summary>
    /// World position of the latest suspension raycast hit.
    /// </summary>
    public Vector3 hitPoint;

    [Header("Friction")]
    public float maxGrip;
    public float dynamicGrip;
    public float baseFrictionCoefficient;
    public float brakeFrictionCoeffcientMultiplier;
    public float frictionCoefficient;
    public AnimationCurve sideSlipCurve;

    [Header("Zeepkist States")]
    public float soapWheelgrip = 0.04f;

    [Header("Other")]
    public bool currentlyOnMonorailCar;
    public bool isDriveWheel;
    public bool isHandbrakeWheel;
    public float normalForce;
    public float downForcedNormalForce;
    /// <summary>
    /// Velocity vectors.
    /// </summary>
    public Vector3 localVelocity;
    public Vector3 oldLocalVelocity;
    /// <summary>
    /// Forces and (friction forces), then their composites!
    /// </summary>
    public Vector3 force;
    public float frictionX;
    public float frictionZ;
    public Vector3 localFriction;
    /// <summary>
    /// Drive forces.
    /// </summary>
    public float driveForceZ;
    public Vector3 localDriveForce;
    public bool isSlipping;
    public bool isWheelLock;
    public Vector3 groundMovement;
    public Vector3 updateGroundMovement;
    public MaterialHolder currentSurfaceInfo;
    public PlayerManager manager;
    public float debugSuspensionValue;
    public float debugSuspensionValue2;

    [Header("Loop Fix")]
    public float loopFixLerp;
    public float loopFixMultiplier;
    public float loopFixMultiplierSlow;
    public float loopFixMultiplierFast;
    public float loopDenable;
    public float loopDdisable;
    public bool isLoopFixing;
    public float loopDepression;
    public float loopFixMultiplierLerped;
    public float applyLoopFixMultiplier;
    public float applyLoopFixMultiplierLagging;
    public float applyLoopFixMultiplierLagLerper;

    #region NEW MESH STUFF
    /// <summary>
    /// Latest raycast result. Since RaycastHit is a struct, this field holds a copy of the hit.
    /// </summary>
    public RaycastHit hit;
    public float gripMultiplier;
    public Renderer rend;
    public Collider col;
    public Mesh theMesh;
    public int materialIndex;
    #endregion

    #region CurrentSurface
    public int previousZeepkistState;
    /// <summary>
    /// Softens the grip change when switching between offroad and normal surfaces.
    /// </summary>
    public float offroadSwitchSoftener;
    #endregion

    /// <summary>
    /// Direction the suspension pushes along: the ground normal while grounded, else the wheel's up.
    /// </summary>
    public Vector3 normalDirection
    {
        get { return isGrounded ? hit.normal : transform.up; }
    }

    public bool grounded
    {
        get { return isGrounded; }
    }

    /// <summary>
    /// The surface the wheel is on.
    /// </summary>
    public MaterialHolder hitMaterial
    {
        get { return currentSurfaceInfo; }
    }

    /// <summary>
    /// Wheel turns per second from the forward speed, for example 2π m/s on a 1 m wheel is 1.
    /// </summary>
    public float GetRPS()
    {
        return localVelocity.z / (2f * Mathf.PI * wheelRadius);
    }
}
