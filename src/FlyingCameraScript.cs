/*
 * Runs the spectator flying camera. LateUpdate is skipped while paused, while a menu text entry is
 * filled or while the cursor is unlocked. Otherwise it checks the followed ghost, moves the helper
 * to it, reads input and places the camera by currentCameraState: 0 is free flight with wheel
 * zoom, 1 the target's own view, 2 a chase view behind the target, and 3 easing toward this
 * object. Targets come from SetCurrentZeepkist, which gathers non-local players' ghosts and the
 * game master's ghosts and falls back to the player's own soapbox when there are none. Chat events
 * free and lock the cursor, and the photo (nikon) camera takes over whenever it is active.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using static Steam_TheAchiever;
using UnityEngine;
using ZeepkistClient;

public partial class FlyingCameraScript : MonoBehaviour
{
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Awake()
	{
		this.move = Vector2.zero;
		this.look = Vector2.zero;
		this.lookLocal = Vector2.zero;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Start()
	{
		// These handlers are added in Start and removed in OnDestroy.
		this.OnlineChatUI.OnChatToggleEvent += this.OnChatToggle;
		this.OnlineChatUI.OnEnterChatMessageEvent += this.OnChatEntered;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnEnable()
	{
		// Subscribed only while enabled; a player joining re-picks the target from the first
		// entry.
		OnlineEvents.Static.PlayerConnected += this.OnPlayerConnected;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnDisable()
	{
		OnlineEvents.Static.PlayerConnected -= this.OnPlayerConnected;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnDestroy()
	{
		this.OnlineChatUI.OnChatToggleEvent -= this.OnChatToggle;
		this.OnlineChatUI.OnEnterChatMessageEvent -= this.OnChatEntered;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public Camera GetTheCamera()
	{
		if (this.PhotoMode_IsEnabled())
		{
			return this.nikon;
		}
		return this.theCamera;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnPlayerConnected(ZeepkistNetworkPlayer obj)
	{
		this.SetCurrentZeepkist();
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void SetInputDisplay(ref SpeedDisplay theDisplay)
	{
		// Only the Inputs display mode positions the display. It is placed one unit ahead of this
		// object (or the photo camera) and turned level to face it. This overwrites
		// previousPosition, which LateUpdate's free mode also uses.
		if (PlayerPrefs.GetString("DisplayMode") == "Inputs")
		{
			this.previousPosition = base.transform.position;
			if (this.PhotoMode_IsEnabled())
			{
				this.previousPosition = this.nikon.transform.position;
			}
			theDisplay.transform.position = this.previousPosition + base.transform.forward;
			if (this.PhotoMode_IsEnabled())
			{
				theDisplay.transform.position = this.previousPosition + this.nikon.transform.forward;
			}
			theDisplay.transform.LookAt(new Vector3(this.previousPosition.x, theDisplay.transform.position.y, this.previousPosition.z));
			if (this.PhotoMode_IsEnabled())
			{
				theDisplay.transform.LookAt(new Vector3(this.previousPosition.x, theDisplay.transform.position.y, this.previousPosition.z));
			}
			theDisplay.transform.eulerAngles = new Vector3(0f, theDisplay.transform.eulerAngles.y, theDisplay.transform.eulerAngles.z);
			// Horizontal distance only, since the reference point is lifted to the display's
			// height.
			theDisplay.distance = Vector3.Distance(theDisplay.transform.position, new Vector3(this.previousPosition.x, theDisplay.transform.position.y, this.previousPosition.z));
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public string GetShortVelocityFromGhost()
	{
		NetworkedZeepkistGhost currentZeepkist = this.GetCurrentZeepkist();
		if (currentZeepkist == null)
		{
			// With no ghost, the speed text is "0".
			return "0";
		}
		return currentZeepkist.GetShortVelocity();
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public NetworkedZeepkistGhost GetCurrentZeepkist()
	{
		// Picks the first target on demand. The result stays null when there are no ghosts, and
		// then each call searches again.
		if (this.currentZeepkist == null)
		{
			this.SetCurrentZeepkist();
		}
		return this.currentZeepkist;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public string GetCurrentZeepkistSteamID()
	{
		if (this.GetCurrentZeepkist() == null)
		{
			return "Searching...";
		}
		ZeepkistNetworkPlayer zeepkistOwner = this.GetCurrentZeepkist().zeepkistOwner;
		if (zeepkistOwner == null)
		{
			return "Searching...";
		}
		return zeepkistOwner.SteamId.Value.ToString();
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public string GetCurrentZeepkistWeAreFollowing()
	{
		if (this.GetCurrentZeepkist() == null)
		{
			// No ghost means the player's own soapbox is being followed.
			return "|| Local";
		}
		if (this.GetCurrentZeepkist().zeepkistOwner == null)
		{
			return "Searching...";
		}
		string followedLabel = this.GetCurrentZeepkist().zeepkistOwner.NickName.Value;
		if (this.isLocked)
		{
			followedLabel += " || Locked";
		}
		return followedLabel;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public float GetFOV()
	{
		if (this.PhotoMode_IsEnabled())
		{
			return this.nikon.fieldOfView;
		}
		return this.theCamera.fieldOfView;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void ResetHelper()
	{
		this.helper.transform.eulerAngles = new Vector3(0f, 0f, 0f);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void ResetRotationIfComingFromCamera3()
	{
		// When the current state is 3, the yaw is reset to the helper's z angle and cameraX is
		// cleared; in every state lookLocal.y takes the helper's z.
		if (this.currentCameraState == 3)
		{
			this.look.x = this.eulerAngles.z;
			this.cameraX = 0f;
		}
		this.lookLocal.y = this.eulerAngles.z;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void LateUpdate()
	{
		if (PauseHandlerSingleton.GetInstance().isPaused)
		{
			return;
		}
		// freezeFrames scales the step 50 times; for example, 0.02 s becomes 1 s of movement.
		float stepTime = Time.deltaTime;
		if (this.freezeFrames)
		{
			stepTime *= 50f;
		}
		// Holds the camera while either menu text entry, after Filter, is not empty.
		if (Filter(MenuManager.Instance.inputManager.Entry, FilterPurpose.Username) != "" || Filter(MenuManager.Instance.inputManager3.Entry, FilterPurpose.Username) != "")
		{
			return;
		}
		if (Cursor.lockState == CursorLockMode.None)
		{
			return;
		}
		// With no ghost, the player's own soapbox is followed (see SetCurrentZeepkist).
		NetworkedZeepkistGhost currentZeepkist = this.GetCurrentZeepkist();
		// A ghost reporting NothingHereSwitch is replaced by the first available target.
		if (currentZeepkist != null && currentZeepkist.GetCurrentPlayingState() == NetworkedZeepkistGhost.PlayingState.NothingHereSwitch)
		{
			this.SetCurrentZeepkist();
		}
		// In state 3 the helper stays where it is.
		if (this.currentCameraState != 3)
		{
			this.helper.transform.position = this.GetFollowedTransform(this.alternateCameraState).position;
		}
		// Inputs are read after the helper moves and before eulerAngles is sampled, so a roll
		// reset in HandleInputs takes effect this frame.
		this.HandleInputs();
		this.eulerAngles = this.helper.transform.eulerAngles;
		switch (this.currentCameraState)
		{
		case 0:
			this.alternateCameraState = false;
			this.ResetRotationIfComingFromCamera3();
			this.theCamera.transform.rotation = Quaternion.Euler(this.look.y, this.look.x, this.eulerAngles.z);
			this.theCamera.transform.eulerAngles = new Vector3(this.theCamera.transform.eulerAngles.x, this.theCamera.transform.eulerAngles.y, this.eulerAngles.z);
			this.theCamera.transform.position += this.theCamera.transform.forward * Input.mouseScrollDelta.y;
			this.theCamera.transform.eulerAngles = new Vector3(this.look.y, this.look.x, this.eulerAngles.z);
			// The local position is rebuilt from previousPosition and nikon_position;
			// nikon_position is recomputed from the result below, so movement carries over between
			// frames.
			this.theCamera.transform.localPosition = this.previousPosition + this.nikon_position;
			// Each axis moves at most 1 unit per frame; for example, input 1, moveSpeed 10 and a
			// 0.02 s step give 0.2.
			float y = Mathf.Clamp(this.move.y * this.moveSpeed * stepTime, -1f, 1f);
			float x = Mathf.Clamp(this.move.x * this.moveSpeed * stepTime, -1f, 1f);
			// A move is refused if it would lift the camera above local y 1500.
			if (this.theCamera.transform.localPosition.y + y <= 1500f)
			{
				this.theCamera.transform.localPosition += new Vector3(x, y, 0f);
			}
			// The wheel changes the field of view within minFOV..maxFOV, in the same frame that it
			// also moved the camera forward above.
			this.theCamera.fieldOfView = Mathf.Clamp(this.theCamera.fieldOfView + Input.mouseScrollDelta.y, this.minFOV, this.maxFOV);
			// With recorded frames, this object eases 2.5% per frame toward the ghost; otherwise
			// it eases toward 5 units above the target. Its height is then pinned to −1500.
			if (this.GetCurrentZeepkist() != null && this.GetCurrentZeepkist().frames.Count > 0)
			{
				base.transform.position = Vector3.Lerp(base.transform.position, this.GetFollowedTransform(false).position, 0.025f);
			}
			else
			{
				base.transform.position = Vector3.Lerp(base.transform.position, this.GetFollowedTransform(false).position + new Vector3(0f, 5f, 0f), 0.025f);
			}
			base.transform.position = new Vector3(base.transform.position.x, -1500f, base.transform.position.z);
			this.nikon_position = this.theCamera.transform.localPosition - this.previousPosition;
			this.helper.transform.eulerAngles = new Vector3(0f, 0f, 0f);
			// Local x and y are held within ±10000 and z is set to 0.
			this.theCamera.transform.localPosition = new Vector3(Mathf.Clamp(this.theCamera.transform.localPosition.x, -10000f, 10000f), Mathf.Clamp(this.theCamera.transform.localPosition.y, -10000f, 10000f), 0f);
			return;
		case 1:
		{
			this.ResetRotationIfComingFromCamera3();
			this.theCamera.transform.position = this.currentTarget.GetCameraPosition();
			// The field of view narrows from 107° at speed 0 to 70° at speed 10 or more; for
			// example, speed 5 gives 88.5°.
			float t = Mathf.InverseLerp(0f, 10f, this.currentTarget.GetCamera().GetComponent<DebugForGhost>().speed);
			this.theCamera.fieldOfView = Mathf.Lerp(107f, 70f, t);
			this.theCamera.transform.rotation = Quaternion.Euler(0f, 0f, 0f);
			this.theCamera.transform.eulerAngles = new Vector3(this.theCamera.transform.eulerAngles.x, this.theCamera.transform.eulerAngles.y, this.currentTarget.GetCamera().transform.eulerAngles.z);
			// The camera copies the target camera's angles with the pitch negated and the yaw
			// turned 180°.
			this.theCamera.transform.eulerAngles = new Vector3(-this.currentTarget.GetCamera().transform.eulerAngles.x, this.currentTarget.GetCamera().transform.eulerAngles.y + 180f, this.theCamera.transform.eulerAngles.z);
			return;
		}
		case 2:
		{
			Vector3 targetEulerAngles = this.currentTarget.GetCamera().transform.eulerAngles;
			this.theCamera.transform.rotation = Quaternion.Euler(0f, 0f, 0f);
			this.theCamera.transform.eulerAngles = new Vector3(targetEulerAngles.x, targetEulerAngles.y + 180f, 0f);
			// Places the camera cameraDistance behind the target along its yaw and pitch.
			this.theCamera.transform.position = this.currentTarget.GetCameraPosition() - new Vector3(FastSettingsReference.cameraDistance * Mathf.Sin(targetEulerAngles.y * Mathf.Deg2Rad) * Mathf.Cos(targetEulerAngles.x * Mathf.Deg2Rad), 0f - FastSettingsReference.cameraDistance * Mathf.Sin(targetEulerAngles.x * Mathf.Deg2Rad), FastSettingsReference.cameraDistance * Mathf.Cos(targetEulerAngles.y * Mathf.Deg2Rad) * Mathf.Cos(targetEulerAngles.x * Mathf.Deg2Rad));
			this.theCamera.transform.eulerAngles = new Vector3(this.theCamera.transform.eulerAngles.x, this.theCamera.transform.eulerAngles.y, 0f);
			this.cameraX = 0f;
			this.ResetHelper();
			return;
		}
		case 3:
			this.alternateCameraState = true;
			// Each frame the camera moves 0.25 × stepTime of the gap toward this object; for
			// example, a 0.02 s step moves 0.5% of the gap.
			this.theCamera.transform.position = Vector3.Lerp(this.theCamera.transform.position, base.transform.position, 0.25f * stepTime);
			this.theCamera.transform.rotation = Quaternion.Euler(0f, 0f, 0f);
			this.theCamera.transform.eulerAngles = new Vector3(this.theCamera.transform.eulerAngles.x, this.theCamera.transform.eulerAngles.y + 180f, 0f);
			this.ResetHelper();
			this.cameraX = 0f;
			return;
		default:
			// Any state outside 0..3 is set back to 0 after one frame of the target's view at
			// 107°.
			this.currentCameraState = 0;
			this.alternateCameraState = false;
			this.theCamera.transform.position = this.currentTarget.GetCameraPosition();
			this.theCamera.fieldOfView = 107f;
			this.theCamera.transform.rotation = Quaternion.Euler(0f, 0f, 0f);
			this.theCamera.transform.eulerAngles = new Vector3(this.theCamera.transform.eulerAngles.x, this.theCamera.transform.eulerAngles.y, this.currentTarget.GetCamera().transform.eulerAngles.z);
			this.theCamera.transform.eulerAngles = new Vector3(-this.currentTarget.GetCamera().transform.eulerAngles.x, this.currentTarget.GetCamera().transform.eulerAngles.y + 180f, this.theCamera.transform.eulerAngles.z);
			return;
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void HandleInputs()
	{
		this.move = new Vector2(this.MoveHorizontalAction.GetValueInput(), this.MoveVerticalAction.GetValueInput());
		this.look = new Vector2(this.LookHorizontalAction.GetValueInput(), this.LookVerticalAction.GetValueInput());
		this.lookLocal = new Vector2(0f, this.MoveRollAction.GetValueInput());
		// A reset-roll change of at least 0.5 zeroes the helper's rotation.
		if (this.ResetRollAction.GetValueInputChange() >= 0.5f)
		{
			this.helper.transform.eulerAngles = new Vector3(0f, 0f, 0f);
			this.ResetRotationIfComingFromCamera3();
		}
		if (this.ChangeCameraAction.IsTriggerDownThisFrame())
		{
			// Cycles 0 → 1 → 2 → 3 → 0.
			this.currentCameraState++;
			if (this.currentCameraState > 3)
			{
				this.currentCameraState = 0;
			}
			// The helper is rebuilt at the followed position with the old rotation, and its angles
			// are then zeroed; the old object is destroyed.
			GameObject newHelper = new GameObject("");
			newHelper.transform.position = this.GetFollowedTransform(this.alternateCameraState).position;
			newHelper.transform.rotation = this.helper.transform.rotation;
			UnityEngine.Object.Destroy(this.helper);
			this.helper = newHelper;
			this.helper.transform.eulerAngles = new Vector3(0f, 0f, 0f);
		}
		if (this.currentCameraState != 0 && this.currentCameraState != 3)
		{
			// cameraX accumulates yaw input, wrapped into [0, 360); for example, 350 + 20 gives
			// 10.
			this.cameraX += this.look.x;
			this.cameraX = Mathf.Repeat(this.cameraX, 360f);
			if (this.cameraX > 180f)
			{
				this.lookLocal.y = Mathf.LerpAngle(this.eulerAngles.z, 0f, -(this.cameraX / 180f - 1f));
				return;
			}
			// At or below 180, lookLocal.y eases from the helper's z toward 180 by cameraX / 180;
			// for example, 90 gives the halfway point.
			this.lookLocal.y = Mathf.LerpAngle(this.eulerAngles.z, 180f, this.cameraX / 180f);
			return;
		}
		else
		{
			if (this.move.y != 0f || this.move.x != 0f || this.look.x != 0f || this.look.y != 0f)
			{
				// Any move or look input flips alternateCameraState, once per frame for as long as
				// the input lasts.
				this.alternateCameraState = !this.alternateCameraState;
			}
			this.ResetRotationIfComingFromCamera3();
			this.lookLocal.y = this.eulerAngles.z;
			return;
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public int GetCurrentTargetIndex()
	{
		NetworkedZeepkistGhost currentZeepkist = this.GetCurrentZeepkist();
		if (currentZeepkist == null)
		{
			return 0;
		}
		// Position in the owner's manager ghost list; FindIndex gives −1 when the ghost is not
		// listed.
		this.targetList = currentZeepkist.GetZeepkistOwner().manager.zeepkistGhosts;
		return this.targetList.FindIndex((SpectatorZeepkistTarget t) => t.ghost == currentZeepkist);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public int LoopListIterator(int iterator, int listCount)
	{
		if (listCount <= 0)
		{
			// An empty list always maps to 0.
			return 0;
		}
		if (iterator < 0)
		{
			// Negative indexes wrap from the end; for example, −1 with 4 entries gives ((−1 % 4) +
			// 4) % 4 = 3.
			return ((iterator % listCount) + listCount) % listCount;
		}
		if (iterator >= listCount)
		{
			// Indexes at or past the count are scaled from [count, 2(count + 1)] onto the list;
			// for example, 7 with 4 entries gives floor(0.5 × 4) = 2.
			return Mathf.FloorToInt(Mathf.InverseLerp(listCount, (listCount + 1) * 2, iterator) * listCount);
		}
		return iterator;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void SetCurrentZeepkist()
	{
		// Zero picks the first gathered ghost.
		this.SetCurrentZeepkist(0);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public string Filter(string input, FilterPurpose purpose)
	{
		// Flagged text is replaced by a fixed phrase, so callers see either text that passed the
		// filter or that phrase.
		if (this.filter.Filter(input, purpose, FilterSpace.Everything))
		{
			return "You kidding me";
		}
		return input;
	}

	/// <summary>
	/// Follows the ghost of another player, or a ghost of the race (the level's best run): index
	/// counts them and wraps around (see LoopListIterator). With none, the player's own soapbox is
	/// the target, with no ghost.
	/// </summary>
	public void SetCurrentZeepkist(int index)
	{
		List<NetworkedZeepkistGhost> ghosts = new List<NetworkedZeepkistGhost>();
		foreach (ZeepkistNetworkPlayer player in ZeepkistNetwork.PlayerList)
		{
			// The local player and players without a soapbox are skipped.
			if (!player.IsLocal && player.Zeepkist != null)
			{
				ghosts.Add(player.Zeepkist);
			}
		}
		foreach (NetworkedZeepkistGhost ghost in this.GameMaster.Ghosts)
		{
			// Ghosts already gathered from players are not added twice.
			if (!ghosts.Contains(ghost))
			{
				ghosts.Add(ghost);
			}
		}
		if (ghosts.Count == 0)
		{
			this.currentZeepkist = null;
			// Falls back to the player's own soapbox with no ghost, so GetFollowedTransform
			// returns this transform.
			this.currentTarget = new SpectatorZeepkistTarget
			{
				name = this.PlayerManager.username,
				transform = this.PlayerManager.transform
			};
			return;
		}
		this.currentZeepkist = ghosts[this.LoopListIterator(index, ghosts.Count)];
		this.currentTarget = new SpectatorZeepkistTarget
		{
			name = this.currentZeepkist.name,
			transform = this.currentZeepkist.transform,
			ghost = this.currentZeepkist
		};
	}

	/// <summary>
	/// What the camera follows: the current ghost (its physics body when asked and it has one), or
	/// the current target without a ghost.
	/// </summary>
	public Transform GetFollowedTransform(bool physics)
	{
		NetworkedZeepkistGhost currentZeepkist = this.GetCurrentZeepkist();
		if (currentZeepkist == null)
		{
			return this.currentTarget.transform;
		}
		return currentZeepkist.GetTransform(physics && currentZeepkist.HasGhostPhysics());
	}

	/// <summary>
	/// Photo mode is on while the photo (nikon) camera is active.
	/// </summary>
	public bool PhotoMode_IsEnabled()
	{
		return this.nikon != null && this.nikon.isActiveAndEnabled;
	}

	/// <summary>
	/// Ends photo mode's capture by turning the photo camera off.
	/// </summary>
	public void StopRecording()
	{
		this.nikon.enabled = false;
	}

	/// <summary>
	/// While the chat is open the cursor is free, which holds the camera (see LateUpdate); only
	/// while this camera is in use.
	/// </summary>
	public void OnChatToggle(bool isOpen)
	{
		if (base.isActiveAndEnabled)
		{
			Cursor.lockState = isOpen ? CursorLockMode.None : CursorLockMode.Locked;
		}
	}

	/// <summary>
	/// Sending a message closes the chat, so the camera in use takes the cursor back.
	/// </summary>
	public void OnChatEntered(string message)
	{
		if (base.isActiveAndEnabled)
		{
			Cursor.lockState = CursorLockMode.Locked;
		}
	}

	/// <summary>
	/// The one-based camera mode, as the camera UI numbers them.
	/// </summary>
	public void SetMode(int camode_one_indexed)
	{
		// Values outside 1..4 reach LateUpdate's default branch, which sets the state back to 0.
		this.currentCameraState = camode_one_indexed - 1;
	}

	/// <summary>
	/// Name of a zero-based camera state: free flight, the target's own view, chasing behind the
	/// target, or locked in place.
	/// </summary>
	public static string GetCameraModeByInt(int mode)
	{
		switch (mode)
		{
		case 0:
			return "Free";
		case 1:
			return "Target";
		case 2:
			return "Chase";
		case 3:
			return "Locked";
		default:
			return "Unknown";
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public bool AnyFavoritesInLobby()
	{
		// A player of the lobby must be a favorite, and the player must be in a lobby.
		return ZeepkistNetwork.Players.Values.Any(ZeepkistNetwork.IsFriend) && this.onlineManager != null && this.onlineManager.LobbyManager != null && this.onlineManager.LobbyManager.IsInLobby;
	}

	[Header("Speeds To Tune")]
	[SerializeField]
	public float moveSpeed;

	[SerializeField]
	public float multiplier;

	[SerializeField]
	public float slowiplier;

	[SerializeField]
	public float actual_moveSpeed;

	[SerializeField]
	public float zoomSpeed;

	[SerializeField]
	public float actual_zoomSpeed;

	[SerializeField]
	public float rollspeed;

	[Header("Input")]
	[SerializeField]
	public InputActionScriptableObject MoveVerticalAction;

	[SerializeField]
	public InputActionScriptableObject MoveHorizontalAction;

	[SerializeField]
	public InputActionScriptableObject MoveUpDownAction;

	[SerializeField]
	public InputActionScriptableObject MoveRollAction;

	[SerializeField]
	public InputActionScriptableObject LookVerticalAction;

	[SerializeField]
	public InputActionScriptableObject LookHorizontalAction;

	[SerializeField]
	public InputActionScriptableObject FastMovementAction;

	[SerializeField]
	public InputActionScriptableObject SlowMovementAction;

	[SerializeField]
	public InputActionScriptableObject NextPlayerAction;

	[SerializeField]
	public InputActionScriptableObject PreviousPlayerAction;

	[SerializeField]
	public InputActionScriptableObject NextFriendAction;

	[SerializeField]
	public InputActionScriptableObject PreviousFriendAction;

	[SerializeField]
	public InputActionScriptableObject Camera1Action;

	[SerializeField]
	public InputActionScriptableObject Camera2Action;

	[SerializeField]
	public InputActionScriptableObject Camera3Action;

	[SerializeField]
	public InputActionScriptableObject Camera4Action;

	[SerializeField]
	public InputActionScriptableObject Camera5Action;

	[SerializeField]
	public InputActionScriptableObject Camera6Action;

	[SerializeField]
	public InputActionScriptableObject Camera7Action;

	[SerializeField]
	public InputActionScriptableObject Camera8Action;

	[SerializeField]
	public InputActionScriptableObject ZoomAction;

	[SerializeField]
	public InputActionScriptableObject ResetRollAction;

	[SerializeField]
	public InputActionScriptableObject ChangeCameraAction;

	[SerializeField]
	public InputActionScriptableObject Time1Action;

	[SerializeField]
	public InputActionScriptableObject Time2Action;

	[SerializeField]
	public InputActionScriptableObject Time3Action;

	[Header("Components")]
	[SerializeField]
	public OnlineChatUI OnlineChatUI;

	[SerializeField]
	public GameMaster GameMaster;

	[SerializeField]
	public Camera nikon;

	[Header("Zoom")]
	[SerializeField]
	public float minFOV;

	[SerializeField]
	public float maxFOV;

	[SerializeField]
	public AnimationCurve curve;

	[Header("Camera State")]
	public int currentCameraState;

	/// <summary>
	/// Chooses the physics transform in GetFollowedTransform calls. It is true in state 3 and false
	/// in state 0, and input flips it in those states.
	/// </summary>
	public bool alternateCameraState;

	[Header("Inputs")]
	public Vector2 move;

	public Vector2 look;

	public Vector2 lookLocal;

	public SpectatorZeepkistTarget currentTarget;

	public List<SpectatorZeepkistTarget> targetList;

	/// <summary>
	/// Shared by SetInputDisplay and free mode's position rebuild.
	/// </summary>
	public Vector3 previousPosition;

	/// <summary>
	/// Carries the followed position and the roll read into eulerAngles; replaced on each camera
	/// change.
	/// </summary>
	public GameObject helper;

	public PlayerManager PlayerManager;

	/// <summary>
	/// Accumulated yaw input in [0, 360), used in states 1 and 2.
	/// </summary>
	public float cameraX;

	public PauseHandler PauseHandler;

	public bool toggledFast;

	public bool toggledSlow;

	public Camera theCamera;

	/// <summary>
	/// Null while the player's own soapbox is being followed.
	/// </summary>
	public NetworkedZeepkistGhost currentZeepkist;

	public bool isLocked;

	public bool freezeFrames;

	public Vector3 eulerAngles;

	/// <summary>
	/// The free-mode camera's offset from previousPosition, kept between frames.
	/// </summary>
	public Vector3 nikon_position;

	public Steam_TheAchiever filter;

	public InputActionGroupScriptableObject focusGroup;

	public NetworkedGhostSpawner onlineManager;

	public SenseMode MovingSenseMode;

	public Camera Camera
	{
		get { return this.theCamera; }
	}

	public Camera NikonCamera
	{
		get { return this.nikon; }
	}

	/// <summary>
	/// The camera in use: the photo camera in photo mode, else the flying camera.
	/// </summary>
	public Camera cam
	{
		get { return this.GetTheCamera(); }
	}

	/// <summary>
	/// The label of the player being followed.
	/// </summary>
	public string OutText
	{
		get { return this.GetCurrentZeepkistWeAreFollowing(); }
	}

	/// <summary>
	/// How movement input is applied; XYSNZR is the normal mode.
	/// </summary>
	public enum SenseMode
	{
		XYSNZR,
		ALLTOGETHER,
		PANORAMIC
	}
}
