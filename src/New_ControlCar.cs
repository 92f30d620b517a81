using Rewired;
using System;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Holds the state and references used for controlling cars.
/// </summary>
public class New_ControlCar : MonoBehaviour
{
	#region Regular Variables
	/// <summary>
	/// Player numbers start at 1, not 0, so the first player is 1.
	/// </summary>
	[Header("Playernum (Non-Zero Indexed)")]
	public int playerNum;
	[Header("Zeepkist State")]
	public bool invertSteering;
	public bool invertBraking;
	public byte currentZeepkistState;
	[Header("Zeepkist State References")]
	public List<DamageWheel> damageWheels;
	public List<New_SteeringModule> steeringModules;
	public List<New_CustomWheel> customWheels;
	public List<AnimateWheels> animateWheels;
	public List<SetWheelPosition> setWheelPositions;
	public SetCenterOfGravity setCOG;
	public ParagliderPilot paraglider;
	public SoapboxCameraManager cameraManager;
	[Header("References")]
	public DamageCharacterScript damageDuge;
	public GetSoundDistance sound;
	public BoosterFirePointer boosterPointer;
    public float lerpedSteering;
	[Header("Horn")]
	public GameObject visibleHorn;
	public FMOD_HornsIndex.HornType currentHornType;
	public RoyTheunissen.FMODSyntax.FmodAudioPlayback currentHorn;
	public bool currentHornIsOneShot;
	public int currentHornTone;
	[Header("Monorail Connector")]
	public SpringJoint monorailConnectorJoint;

	/// <summary>
	/// These bindings are filled in when the player is set up, so they stay unassigned until then.
	/// </summary>
	[Header("Input (Assigned In Player Setup)")]
	public InputActionScriptableObject PitchAnalogAction;
	public InputActionScriptableObject PitchForwardAction2;
	public InputActionScriptableObject PitchBackwardAction2;
	public InputActionScriptableObject RollAnalogAction;
	public InputActionScriptableObject RollRightAction;
	public InputActionScriptableObject RollLeftAction;
	public InputActionScriptableObject SteerAction2;
	public InputActionScriptableObject BrakeAction2;
	public InputActionScriptableObject ArmsUpAction2;
	public InputActionScriptableObject ResetAction;
	public InputActionScriptableObject Horn;
	/// <summary>
	/// These are only used in single player and must be set in the Inspector, since player setup
	/// does not assign them.
	/// </summary>
	[Header("Singleplayer Input Only (Set These Directly)")]
	public InputActionScriptableObject ChangeCamera;
	public InputActionScriptableObject Cam0;
	public InputActionScriptableObject Cam1;
	public InputActionScriptableObject Cam2;
	public InputActionScriptableObject Cam3;
	public InputActionScriptableObject CameraLookBack;
	public InputActionScriptableObject SteerLimit10;
	public InputActionScriptableObject SteerLimit20;
	public InputActionScriptableObject SteerLimit30;
	public InputActionScriptableObject SteerLimit40;
	public InputActionScriptableObject SteerLimit50;
	public InputActionScriptableObject SteerLimit60;
	public InputActionScriptableObject SteerLimit70;
	public InputActionScriptableObject SteerLimit80;
	public InputActionScriptableObject SteerLimit90;
	public InputActionScriptableObject SteerLimit100;
	public InputActionScriptableObject ToggleCheckpointFF;
	public InputActionScriptableObject ToggleOtherFF;

	/// <summary>
	/// Current steering cap, chosen through the SteerLimit10 to SteerLimit100 actions.
	/// </summary>
	public float currentSteeringLimit;
	public byte previousHeld;
	public string steerLimitTranslation;
	public Rigidbody rb;
	public AntiRoll antiRoll;
	public Vector3 localVelocity;
	public Vector3 localAngularVelocity;
	public Vector3 previousLocalVelocity;
	/// <summary>
	/// Starts false, so a freshly spawned car is never treated as being on a monorail.
	/// </summary>
	public bool isCurrentlyOnMonorail = false;
	public Collider currentMonorailCollider;
	public Vector2 localGForce;
	/// <summary>
	/// Created empty by the field initializer, so this list is never null before anything is added
	/// to it.
	/// </summary>
	public List<New_CustomWheel> wheels = new();
	/// <summary>
	/// Also starts empty; the wheels that drive the car are kept apart from the full wheel list.
	/// </summary>
	public List<New_CustomWheel> driveWheels = new();
	/// <summary>
	/// Lets you hold the honk.
	/// </summary>
	[NonSerialized]
	public float hornTicker = 0;
	/// <summary>
	/// If honk button is pressed.
	/// </summary>
	[NonSerialized]
	public bool isHorning;
	/// <summary>
	/// Lets you hold the honk horn.
	/// </summary>
	[NonSerialized]
	public bool previousHorning;
	#endregion

	#region Setup Values
	/// <summary>
	/// Driving values copied from the soapbox cosmetic when the player is set up.
	/// </summary>
	[Header("Soapbox Values (Set In Player Setup)")]
	public float suspensionForce;
	public float stiffness;
	public bool replaceModelSteering;
	public float gear_up_factor;
	public float gear_down_factor;
	public float diffforce;
	public float rollUprightTorque;
	public float rollUprightTorqueInAir;
	public float maxRollUprightAngularSpeed;
	public float brakingTorque;
	public float antiroll;
	public float totalBouncyPointForce;
	public float passiveRotation;
	public bool newGroundDetect;
	public bool forceLocked;
	public float forceLockedTo;
	public Vector3 RBoffsetStat;
	public bool boundaryWalls;
	public float steeringMax;
	public Quaternion origRot;
	public float characterTilt;
	public string theHorn;
	public string theHornSlide;
	/// <summary>
	/// Gravity of this soapbox; verticalVelocityNum, maxAbsVelocity and scaleFactor are worked out
	/// from it.
	/// </summary>
	public Vector3 gravity = new Vector3(0f, -25f, 0f);
	public float verticalVelocityNum;
	public float maxAbsVelocity;
	public float scaleFactor = 1f;
	public float maxDownards;
	public float specialUpForce;
	public bool isTruckCharacter;

	[Header("Setup References")]
	public CapsuleCollider coll1;
	public GameObject cd;
	public Camera characterCam;
	public Canvas masterCanvas;
	public DamageCarScript damageCarScript;
	/// <summary>
	/// Front left, front right, back left and back right.
	/// </summary>
	public Transform[] groundCheckPoints = new Transform[4];
	public float groundCheckDistance = 1f;
	public LayerMask groundLayers;
	public WheelCollider LFWheel;
	public WheelCollider RFWheel;
	public WheelCollider BLWheel;
	public WheelCollider BRWheel;
	public SuspensionHandlers wheelHandler = new SuspensionHandlers();

	[Header("Driving State")]
	public string netName;
	public bool dead;
	public bool accelerate;
	public bool reverse;
	public bool isFlying;
	public bool wasGrounded;
	public bool isBeingWatched;
	/// <summary>
	/// 1 or 0: the camera leans by them.
	/// </summary>
	public int isDrabbing;
	public int isLastDrag;
	public float velocityDampenTimer;
	public float suspensionDistance;
	public float SmoothedDistance;
	public AnimationCurve SmoothedDistanceCurve;
	public float speedmeterUpDistance;
	public Transform gravityTransform;
	public Vector3 previousGravity;

	/// <summary>
	/// The suspension handlers of the wheels.
	/// </summary>
	[Serializable]
	public class SuspensionHandlers
	{
		public List<New_SuspensionHandler> wheels = new List<New_SuspensionHandler>();
	}
	#endregion

	/// <summary>
	/// The car body's rigidbody, under the names the other scripts use.
	/// </summary>
	public Rigidbody controlRigidbody
	{
		get { return rb; }
	}

	public Rigidbody rigidbody
	{
		get { return rb; }
	}

	public Rigidbody bc
	{
		get { return rb; }
	}

	public Transform carBody
	{
		get { return rb.transform; }
	}

	public SetCenterOfGravity cs
	{
		get { return setCOG; }
	}

	/// <summary>
	/// The Rewired player of this car; playerNum counts from 1.
	/// </summary>
	public Player rw
	{
		get { return ReInput.players.GetPlayer(playerNum - 1); }
	}

	public WheelCollider[] BCWheels
	{
		get { return new[] { LFWheel, RFWheel, BLWheel, BRWheel }; }
	}

	public bool IsGrounded
	{
		get { return GetIsGrounded(); }
	}

	public bool grounded
	{
		get { return GetIsGrounded(); }
	}

	/// <summary>
	/// Speed in km/h.
	/// </summary>
	public float kmh
	{
		get { return GetSpeed() * 3.6f; }
	}

	/// <summary>
	/// While the race goes, the player's steering turns the soapbox, the brake drags its velocity
	/// down and the arms up lift it by the special up force.
	/// </summary>
	public void FixedUpdate()
	{
		localVelocity = Quaternion.Inverse(transform.rotation) * rb.velocity;
		if (dead || !GameMaster.instance || GameMaster.instance.statesScript.state != GameMaster.State.Go)
		{
			return;
		}
		float steer = rw.GetAxis(SteerAction2.ID) * (invertSteering ? -1f : 1f);
		bool brake = rw.GetButton(BrakeAction2.ID) != invertBraking;
		bool armsUp = rw.GetButton(ArmsUpAction2.ID);
		lerpedSteering = steer;
		foreach (New_SteeringModule steeringModule in steeringModules)
		{
			steeringModule.currentInput = steer;
		}
		// The front wheels steer; with both of them dead the soapbox doesn't turn.
		if (steeringModules.Exists(steeringModule => !steeringModule.damageWheel.isdead))
		{
			rb.AddTorque(transform.up * (steer * steeringMax));
		}
		isLastDrag = isDrabbing;
		isDrabbing = brake ? 1 : 0;
		if (brake)
		{
			rb.AddForce(-rb.velocity * brakingTorque);
		}
		if (armsUp)
		{
			rb.AddForce(transform.up * specialUpForce);
		}
		accelerate = localVelocity.z > 0f && !brake;
		reverse = localVelocity.z < 0f;
	}

	/// <summary>
	/// The changer blocks that the soapbox enters act on it: they switch the camera, kill or bring
	/// back the wheels, switch the steering's or the braking's inversion, and set the soapbox's state.
	/// </summary>
	public void OnTriggerEnter(Collider other)
	{
		BlockTriggerSwitchCamera switchCamera = other.GetComponent<BlockTriggerSwitchCamera>();
		if (switchCamera != null)
		{
			cameraManager.SetFirstPerson(switchCamera.whatTo == BlockTriggerSwitchCamera.SwitchCameraTo.First_Person);
		}
		BlockTriggerToggleWheels toggleWheels = other.GetComponent<BlockTriggerToggleWheels>();
		if (toggleWheels != null)
		{
			SetWheelsDead(toggleWheels.MakeDead);
		}
		BlockTriggerInvertControls invertControls = other.GetComponent<BlockTriggerInvertControls>();
		if (invertControls != null)
		{
			if (invertControls.whatTo == BlockTriggerInvertControls.SwitchControlsTo.InvertSteering)
			{
				invertSteering = !invertSteering;
			}
			else
			{
				invertBraking = !invertBraking;
			}
		}
		BlockTriggerSetZeepkistState setState = other.GetComponent<BlockTriggerSetZeepkistState>();
		if (setState != null)
		{
			SetZeepkistState(setState.stateToSwitchTo);
		}
	}

	/// <summary>
	/// 0 normal, 1 offroad, 2 soap, 3 paraglider: the wheels' models and places and the centre of
	/// gravity follow the state, and the paraglider is out in state 3 only.
	/// </summary>
	public void SetZeepkistState(byte newState)
	{
		currentZeepkistState = newState;
		foreach (AnimateWheels animateWheel in animateWheels)
		{
			animateWheel.SetWheelState(newState);
		}
		foreach (SetWheelPosition setWheelPosition in setWheelPositions)
		{
			setWheelPosition.SetWheelState(newState);
		}
		setCOG.SetWheelState(newState);
		if (newState == 3)
		{
			paraglider.EnableParaglider();
		}
		else
		{
			paraglider.DisableParaglider("state " + newState);
		}
	}

	public void SetWheelsDead(bool makeDead)
	{
		foreach (DamageWheel damageWheel in damageWheels)
		{
			damageWheel.isdead = makeDead;
		}
	}

	/// <summary>
	/// A new run starts with the soapbox's wheels, controls and state as they were at first.
	/// </summary>
	public void ResetZeepkistState()
	{
		invertSteering = false;
		invertBraking = false;
		SetWheelsDead(false);
		SetZeepkistState(0);
	}

	public bool GetIsGrounded()
	{
		return wheels.Exists(wheel => wheel.isGrounded);
	}

	public bool GetIsPaused()
	{
		return Time.timeScale <= 0f;
	}

	/// <summary>
	/// True once the car leans past its side, its up pointing below the horizon.
	/// </summary>
	public bool GetIsRolling()
	{
		return Vector3.Dot(transform.up, Vector3.up) < 0f;
	}

	public Vector3 GetVelocity()
	{
		return rb.velocity;
	}

	/// <summary>
	/// Speed in metres per second.
	/// </summary>
	public float GetSpeed()
	{
		return rb.velocity.magnitude;
	}

	/// <summary>
	/// The velocity with this soapbox's gravity scale taken out, so it compares with normal gravity.
	/// </summary>
	public Vector3 GetNormalizedVelocity()
	{
		return rb.velocity / scaleFactor;
	}

	public void AddExternalForce(Vector3 force)
	{
		rb.AddForce(force);
	}

	/// <summary>
	/// Takes the worn horn: its type, tone, whether it plays once, and its sound; without a horn
	/// the current one stays.
	/// </summary>
	public void SetupHorn(Object_Horn horn)
	{
		if (horn == null)
		{
			return;
		}
		currentHornType = horn.hornType;
		currentHornTone = horn.tone;
		currentHornIsOneShot = horn.currentHornIsOneShot;
		string[] events = FMOD_HornsIndex.stringArraysPerHorn[(int)currentHornType];
		currentHorn = currentHornIsOneShot ? new RoyTheunissen.FMODSyntax.FmodAudioPlayback(events[currentHornTone]) :
			new RoyTheunissen.FMODSyntax.FmodAudioPlayback(events[0], events[1]);
	}

	public void ToggleCatchDownForce(bool isOn)
	{
		antiRoll.catchForceDownEnabled = isOn;
	}

	public float GetSpecialUpForce()
	{
		return specialUpForce;
	}

	public bool IsTruckCharacter()
	{
		return isTruckCharacter;
	}

	/// <summary>
	/// Whether the ray below the left back ground check point hits the ground.
	/// </summary>
	public bool GetLBRaycastIG()
	{
		return Physics.Raycast(groundCheckPoints[2].position, -transform.up, out RaycastHit hit, groundCheckDistance, groundLayers);
	}

	public bool GetRBRaycastIG()
	{
		return Physics.Raycast(groundCheckPoints[3].position, -transform.up, out RaycastHit hit, groundCheckDistance, groundLayers);
	}
}
