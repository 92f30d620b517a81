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
}
