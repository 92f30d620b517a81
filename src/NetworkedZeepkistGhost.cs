/*
 * Represents one player's soapbox in online play, and behaves differently for the local player and
 * for remote players. For the local player, Start hooks SendReset to the level restart event and
 * sends the worn cosmetics once. Update then calls SendLocalState, which sends at most
 * UpdateFrequency times a second: a state change, and a pose once the soapbox has moved or turned
 * past the thresholds. For a remote player, UpdatePosition stores samples, capped at
 * MaxTrackedPositions, and keeps the latest pose, which Update copies onto the transform.
 */
using System;
using System.Collections.Generic;
using static FMOD_HornsIndex;
using RoyTheunissen.FMODSyntax;
using TMPro;
using UnityEngine;
using ZeepkistNetworking;
using HornType = FMOD_HornsIndex.HornType;

public class NetworkedZeepkistGhost : MonoBehaviour
{
	public class DebugPosition
	{
		public int ID;
		public float T;
		public double RenderTime;
		public double PrevTime;
		public double CurrTime;
		public float delta;
		public Vector3 Pos;
		public Vector3 Pos2;
	}

	/// <summary>
	/// One received sample; UpdatePosition fills only SentTime, StatePosition and StateRotation,
	/// and the other fields keep their defaults.
	/// </summary>
	public class TrackedPosition
	{
		public double SentTime;

		public NetworkTransformState State;

		public Vector3 StatePosition;

		public float StateRunTime;

		public Quaternion StateRotation;

		public short StateVelocity;

		public sbyte StateZeepkistSteer;

		public sbyte StateInputSteer;
	}

	/// <summary>
	/// SendLocalState compares against the instance fields PositionThreshold and RotAngleThreshold,
	/// not these constants.
	/// </summary>
	public const float PositionThresholdDefault = 1E-3f;

	public const float VelocityThresholdDefault = 1E-3f;

	public const float RotAngleThresholdDefault = 0.01f;

	public CosmeticWardrobe wardrobe;
	[HideInInspector]
	public ZeepkistClient.ZeepkistNetworkPlayer player;
	[Header("Debug")]
	public int drawState;
	[Header("Components")]
	public SetupModelCar ghostModel;
	public SetupModelCar cameraManModel;
	public FakeRagdollManagerOnline fakeRagdoll;
	public FakeRagdollManagerOnline fakeCameraRagdoll;
	public FadeGhostModel ghostFader;
	public DisplayPlayerName nameDisplay;
	public GameSettingsScriptableObject GlobalSettings;
	public GameObject DebugObject;
	public bool ShouldDebug;
	/// <summary>
	/// Sends per second. SendLocalState waits 1 / UpdateFrequency seconds, so 20 gives 0.05 s; at 0
	/// the wait is infinite and nothing is sent.
	/// </summary>
	public float UpdateFrequency;
	public GameObject visibleHorn;
	public FmodAudioPlayback currentHorn;
	public bool currentHornIsOneShot;
	public HornType currentHornType;
	public int currentHornTone;
	[Header("Ragdoll Settings")]
	public bool UseLocalRagdoll;
	[Header("Zeepkist Ragdoll")]
	public Transform visualTop;
	public Transform visualLeftArm;
	public Transform visualRightArm;
	public Transform visualLeftLeg;
	public Transform visualRightLeg;
	public Transform visualBottom;
	[Header("No Animation Templates")]
	public Transform upLeft;
	public Transform upRight;
	public Transform downLeft;
	public Transform downRight;
	[Header("Camera Ragdoll")]
	public Transform visualCameraTop;
	public Transform visualCameraLeftArm;
	public Transform visualCameraRightArm;
	public Transform visualCameraLeftLeg;
	public Transform visualCameraRightLeg;
	public Transform visualCameraBottom;
	[Header("Model Transforms")]
	public Transform steerLeftTransform;
	public Transform steerRightTransform;
	[Header("Wheel Front Left (LF)")]
	public Transform frontLeftWheelHolder;
	public Transform frontLeftWheelModel;
	public Transform frontLeftWheelModel_soapy;
	public Transform frontLeftWheelModel_offroad;
	public Transform frontLeftAxleTransform;
	[Header("Wheel Front Right (RF)")]
	public Transform frontRightWheelHolder;
	public Transform frontRightWheelModel;
	public Transform frontRightWheelModel_soapy;
	public Transform frontRightWheelModel_offroad;
	public Transform frontRightAxleTransform;
	[Header("Wheel Rear Left (LR)")]
	public Transform rearLeftWheelHolder;
	public Transform rearLeftWheelModel;
	public Transform rearLeftWheelModel_soapy;
	public Transform rearLeftWheelModel_offroad;
	public Transform rearLeftAxleTransform;
	[Header("Wheel Rear Right (RR)")]
	public Transform rearRightWheelHolder;
	public Transform rearRightWheelModel;
	public Transform rearRightWheelModel_soapy;
	public Transform rearRightWheelModel_offroad;
	public Transform rearRightAxleTransform;
	[Header("Jetpack")]
	public Transform jetpackThrustLeft;
	public Transform jetpackThrustRight;
	public GameObject jetpackPack;
	public GameObject jetpackCamera;
	[Header("Swaybars")]
	public Transform swaybarCameraPosition;
	public Transform bonnetCameraPosition;
	public GhostCameraSwaybar ghostSwaybar;
	public Vector3 previousPosistion;
	public Vector3 derivedVelocity;
	[Header("Ghost State")]
	public Vector3 position;
	public Quaternion rotation;
	public short displayVelocity;
	public float displayRuntime;
	public sbyte displayZeepkistSteer;
	public sbyte displayInputSteer;
	public sbyte displayInputPitch;
	public float updateNameTicker;
	public Vector3 previousPosition;
	public bool firstTake;
	public CosmeticsV16 ghostCosmetics;
	[Header("RPC Zeepkist State")]
	public bool armsUp;
	public bool prevArmsUp;
	public bool brake;
	public bool prevBrake;
	public byte zeepkistPowerUp;
	public byte prevZeepkistPowerup;
	public bool isUsingActionKey;
	public bool prevUsingActionKey;
	public bool isDead;
	public bool prevDead;
	public bool isPhotoMode;
	public bool prevPhotoMode;
	public bool frontLeftDead;
	public bool prevFLDead;
	public bool frontRightDead;
	public bool prevFRDead;
	public bool rearLeftDead;
	public bool prevRLDead;
	public bool rearRightDead;
	public bool prevRRDead;
	public bool isHorn;
	public bool prevHorn;
	public bool isSpectateInvisible;
	public bool prevSpectateInvisible;
	public bool isBoosting;
	public bool prevBoosting;
	public bool isSlowing;
	public bool prevSlowing;
	public bool isFanning;
	public bool prevFanning;
	public bool isFeathering;
	public bool prevFeathering;
	/// <summary>
	/// Compared with a strict greater-than against Vector3.Distance in world units, so a move of
	/// exactly this size sends nothing.
	/// </summary>
	public float PositionThreshold;
	public float VelocityThreshold;
	[Range(0.001f, 360f)]
	public float RotAngleThreshold;
	public Vector3 newSteerAngle;
	/// <summary>
	/// Last pose sent. It stays null until the first send, so the first tick that passes the timer
	/// always sends a position.
	/// </summary>
	public NetworkTransformState LocalNetworkState;
	/// <summary>
	/// Unscaled seconds since the last send; it resets to 0, dropping any overshoot.
	/// </summary>
	public float UpdateTime;
	public List<TrackedPosition> TrackedPositions;
	public List<PlayerZeepkistStatePacket> TrackedStates;
	public TrackedPosition PreviousPosition;
	public List<DebugPosition> DebugPositions;
	public int ID;
	public bool DoDebug;
	public SpectateDebugScript currentSpectator;

	/// <summary>
	/// NothingHereSwitch tells a spectator to follow someone else.
	/// </summary>
	public enum PlayingState
	{
		Playing,
		Finished,
		NothingHereSwitch
	}

	/// <summary>
	/// Tracked samples kept for interpolation.
	/// </summary>
	public const int MaxTrackedPositions = 60;

	public TextMeshPro PingText;
	public GhostController.GState state;
	public PlayerCosmeticsPacket cosmetics;

	public NetworkedZeepkistGhost()
	{
	}

	/// <summary>
	/// Made for a player when it joins, before its soapbox is placed in the scene.
	/// </summary>
	public NetworkedZeepkistGhost(PlayerCosmeticsPacket cosmetics)
	{
		this.cosmetics = cosmetics;
	}

	public ZeepkistClient.ZeepkistNetworkPlayer zeepkistOwner => player;

	public GameObject model => ghostModel.gameObject;

	/// <summary>
	/// Creates TrackedPositions on first access, so callers that go through frames never see null.
	/// </summary>
	public List<TrackedPosition> frames => TrackedPositions ??= new List<TrackedPosition>();

	public ZeepkistClient.ZeepkistNetworkPlayer GetZeepkistOwner()
	{
		return player;
	}

	public string GetShortVelocity()
	{
		return displayVelocity.ToString();
	}

	public bool HasGhostPhysics()
	{
		return UseLocalRagdoll;
	}

	/// <summary>
	/// The ragdoll's top when following the physics body, else the ghost itself.
	/// </summary>
	public Transform GetTransform(bool physics)
	{
		// Also falls back to the ghost's own transform when visualTop is unassigned, even if
		// physics is requested.
		return physics && visualTop != null ? visualTop : transform;
	}

	public PlayingState GetCurrentPlayingState()
	{
		// Checked first, so a finished ghost that is spectate-invisible still reports
		// NothingHereSwitch. Driving and Dead both fall through to Playing.
		if (player == null || isSpectateInvisible)
			return PlayingState.NothingHereSwitch;
		return state == GhostController.GState.Finished ? PlayingState.Finished : PlayingState.Playing;
	}

	public void UpdateState(GhostController.GState newState)
	{
		state = newState;
		// The flags are derived from the new state on every call, so leaving Dead or Spectating
		// clears them again.
		isDead = newState == GhostController.GState.Dead;
		isSpectateInvisible = newState == GhostController.GState.Spectating;
	}

	public void UpdatePosition(Vector3 newPosition, Quaternion newRotation, bool isGrounded, double time)
	{
		// Going through frames creates the list, so reading TrackedPositions directly on the next
		// line cannot hit null.
		frames.Add(new TrackedPosition { SentTime = time, StatePosition = newPosition, StateRotation = newRotation });
		// Keeps a rolling window: the 61st sample pushes out the oldest, leaving 60.
		if (TrackedPositions.Count > MaxTrackedPositions)
			TrackedPositions.RemoveAt(0);
		// Update shows this latest pose as is; the stored SentTime values are not read by it.
		position = newPosition;
		rotation = newRotation;
	}

	/// <summary>
	/// The player restarted: forget its samples and state.
	/// </summary>
	public void Reset()
	{
		// TrackedStates may never have been created, hence the null-conditional clear.
		frames.Clear();
		TrackedStates?.Clear();
		firstTake = true;
		// Setting Driving through UpdateState also clears isDead and isSpectateInvisible.
		UpdateState(GhostController.GState.Driving);
	}

	/// <summary>
	/// The local player's ghost tells the others of its cosmetics now and of each restart of the level.
	/// </summary>
	private void Start()
	{
		// Only the local player's ghost subscribes and sends, so a restart is announced once per
		// client.
		if (player == null || !player.IsLocal)
			return;
		// OnDestroy removes this listener under the same local-player condition.
		GameMaster.instance.onRestart.AddListener(SendReset);
		CosmeticsV16 worn = PlayerManager.Instance.adventureCosmetics;
		if (worn != null)
		{
			CosmeticIDs ids = worn.GetIDs();
			// The single wheel ID fills both FrontTire and BackTire.
			NetworkClientSender.SendCosmetics(ZeepkistClient.ZeepkistNetwork.NetworkClient, new PlayerCosmeticsPacket { GhostColor = ids.BodyPaint, FrontTire = ids.Wheel, BackTire = ids.Wheel, Antenna = ids.Hat, Eyes = ids.Glasses, Horns = ids.Horn });
		}
	}

	private void OnDestroy()
	{
		// GameMaster.instance may already be gone during scene teardown, so removal is skipped
		// then.
		if (player != null && player.IsLocal && GameMaster.instance != null)
			GameMaster.instance.onRestart.RemoveListener(SendReset);
	}

	private void SendReset()
	{
		if (ZeepkistClient.ZeepkistNetwork.NetworkClient != null)
			NetworkClientSender.SendReset(ZeepkistClient.ZeepkistNetwork.NetworkClient);
	}

	private void Update()
	{
		// The local ghost only sends. It never applies received poses, so its transform follows
		// its parent soapbox.
		if (player != null && player.IsLocal)
		{
			SendLocalState();
			return;
		}
		// Until the first sample arrives, the ghost stays wherever it was spawned.
		if (frames.Count == 0)
			return;
		transform.position = position;
		transform.rotation = rotation;
	}

	/// <summary>
	/// The local player's ghost rides on its soapbox: at most UpdateFrequency times a second it tells the others what
	/// the soapbox does, and where it is when it moved or turned past the thresholds.
	/// </summary>
	private void SendLocalState()
	{
		// Unscaled time keeps the send rate steady when the game's time scale changes.
		UpdateTime += Time.unscaledDeltaTime;
		// With no client, this returns before the reset, so UpdateTime keeps growing and a send
		// happens on the first tick once a client exists.
		if (UpdateTime < 1f / UpdateFrequency || ZeepkistClient.ZeepkistNetwork.NetworkClient == null)
			return;
		UpdateTime = 0f;
		// Looked up on every send; the ghost must sit under a PlayerManager.
		PlayerManager soapbox = GetComponentInParent<PlayerManager>();
		// Dead takes precedence over finished, so a soapbox that is both reports Dead.
		GhostController.GState newState = soapbox.controlCar.dead ? GhostController.GState.Dead
			: soapbox.reset.actuallyFinished ? GhostController.GState.Finished : GhostController.GState.Driving;
		// The state is sent only when it changes, so identical states are not repeated on each
		// tick.
		if (newState != state)
		{
			state = newState;
			NetworkClientSender.SendState(ZeepkistClient.ZeepkistNetwork.NetworkClient, (byte)state);
		}
		if (LocalNetworkState == null || Vector3.Distance(LocalNetworkState.Position, transform.position) > PositionThreshold
			|| Mathf.Max(Vector3.Angle(LocalNetworkState.Rotation * Vector3.forward, transform.forward), Vector3.Angle(LocalNetworkState.Rotation * Vector3.up, transform.up)) > RotAngleThreshold)
		{
			// The baseline becomes the pose just sent, so small moves accumulate across ticks
			// until together they pass a threshold.
			LocalNetworkState = new NetworkTransformState { Position = transform.position, Rotation = transform.rotation };
			NetworkClientSender.SendPosition(ZeepkistClient.ZeepkistNetwork.NetworkClient, transform.position, transform.rotation, soapbox.controlCar.GetIsGrounded(), ZeepkistClient.ZeepkistNetwork.Time);
		}
	}
}
