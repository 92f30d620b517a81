using System.Collections.Generic;
using Multiplayer;
using UnityEngine;

/// <summary>
/// Tuning and per-collision state for crash damage: wheel breaking, deaths and overlap checks near
/// edges.
/// </summary>
public class DamageCarScript : MonoBehaviour
{
	[Header("Components")]
	public AntiRoll antiRollScript;

	public DamageCharacterScript characterScript;

	public New_ControlCar carController;

	public Rigidbody rb;

	public DebugCollisionForce debugForce;

	public ParagliderPilot paraglider;

	[Header("Forces")]
	public float break_killWheelObject_Velocity;

	public float break_limitedWheel_Force;

	public float break_limitedWheel_Angle;

	public float break_definiteWheel;

	public float break_randomAnyWheels;

	public float break_deaths;

	[Header("Edge Bug Fix")]
	public Transform overlapColliders;

	public Transform specialOverlapSphere;

	public Transform specialOverlapSphere2;

	public Transform specialOverlapSphere3;

	public UpVelocityDeterminator upVelocity;

	public Transform tempTransHelper;

	[Header("Wheels")]
	public DamageWheel RF;

	public DamageWheel LF;

	public DamageWheel RR;

	public DamageWheel LR;

	public bool isRotateKilled;

	public int afterCollisionTimer;

	/// <summary>
	/// Velocity captured before a collision, kept so it can be compared with the velocity after
	/// impact.
	/// </summary>
	public Vector3 velocityBeforeCollision;

	public bool weJustCollided;

	public Collision collisionWeJustHad;

	public float collisionForce;

	public float collisionAngle;

	public Vector3 contactPoint;

	public Vector3 contactNormal;

	public Vector3 raycastNormal;

	public Vector3 raycastPoint;

	/// <summary>
	/// Position history stored as a list, so it is empty until something fills it.
	/// </summary>
	public List<Vector3> previousPositions;

	public LayerMask hitAllThese;

	public LayerMask ignoreTheseCollisions;

	public Transform visualDebugger;

	public bool isOneWheelKilledManually;

	public Collision onCollisionEnterCollision;

	public int fixedUpdateIterator;

	public int fixedYieldIterator;

	public Vector3 previousVelocity;

	public Vector3 previousPosition;

	public Vector3 startFixedVelocity;

	public Vector3 endFixedVelocity;

	public Vector3 fixedDeltaVelocity;

	/// <summary>
	/// The start and end position and velocity lists are separate lists, so any code that indexes
	/// them together relies on them staying the same length.
	/// </summary>
	public List<Vector3> raycastOffsets;

	public List<Vector3> start_positions;

	public List<Vector3> start_velocities;

	public List<Vector3> end_positions;

	public List<Vector3> end_velocities;

	public bool collidedWithRigidbody;

	/// <summary>
	/// Overlap hit positions and scales are parallel lists, so an entry in one pairs with the entry
	/// at the same index in the other.
	/// </summary>
	public List<Vector3> overlapHitPositions;

	public List<float> overlapHitScales;

	public Transform overlapChildBuffer;

	[Header("Damage State")]
	/// <summary>
	/// The wheels damaged so far.
	/// </summary>
	public int redWheels;

	/// <summary>
	/// Set once the car falls apart, so its suspension is not stiffened again.
	/// </summary>
	public bool cascada;

	/// <summary>
	/// The soapbox parts, added when the player is set up.
	/// </summary>
	public List<GameObject> parts = new List<GameObject>();

	/// <summary>
	/// Destroys the soapbox at once: the driver dies (of the kill block that killed it, else of a
	/// crash), every wheel breaks and the car falls apart. A run not over yet ends in the death:
	/// its clock stops and the player gets the dead results, by the death reason.
	/// </summary>
	public void BlowUp()
	{
		ReadyToReset player = GetComponent<ReadyToReset>();
		characterScript.isdead = true;
		characterScript.currentDeathReason = (player.killedByKillBlock ? DamageCharacterScript.DeathReasonEnum.Gameplay_Death_KillBlock : DamageCharacterScript.DeathReasonEnum.Gameplay_Crashed).ToString();
		carController.dead = true;
		RF.isdead = true;
		LF.isdead = true;
		RR.isdead = true;
		LR.isdead = true;
		redWheels = 4;
		cascada = true;
		if (!player.finished)
		{
			player.ticker.what_tick = false;
			player.finished = true;
			player.SetLocalDeadResults(characterScript.currentDeathReason);
		}
	}
}
