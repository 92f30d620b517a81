using System.Collections.Generic;
using TMPro;
using UnityEngine;

/// <summary>
/// Moves and draws the adventure figure; the map script (koning) supplies which cosmetics to show.
/// </summary>
public class AvonturenPoppetjeController : MonoBehaviour
{
	[Header("Required")]
	public AvonturenKaartScript koning;
	public Rigidbody rbThatFollowsSphere;
	public Rigidbody sphereRb;
	public Transform poppetjeRagdoll;
	public Transform zeepkistRagdoll;
	public SetupModelCar zeepkistPoppetjeModel;
	public SetupModelCharacterv16 poppetjeModel2;
	public ReflectionProbe moveRealtimeReflectionProbe;

	[Header("Ball Animation")]
	public float upOffset;

	[Header("Control")]
	public float maxSpeed;
	public float motionSpeed;
	public float motionRise;

	public float moveDrag;
	public float stopDrag;

	public Vector3 addMotion;

	/// <summary>
	/// Back from a level the figure stands where it left the map; the map's garages are set up and
	/// the figure wears the player's cosmetics.
	/// </summary>
	public void Start()
	{
		PlayerManager manager = PlayerManager.Instance;
		if (manager.respawnAvonturenPoppetje)
		{
			sphereRb.position = manager.avonturenKaartPosition;
			manager.respawnAvonturenPoppetje = false;
		}
		koning.SetupPages();
		zeepkistPoppetjeModel.DoCarSetup(manager.CreateCosmeticsFromSplitscreenPlayers(0), false, false, false);
	}

	public void Update()
	{
		UpdatePoppetjeGraphics();
	}

	public void UpdatePoppetjeGraphics()
	{
		if (zeepkistPoppetjeModel == null || koning == null)
		{
			return;
		}
		// Soapbox changes win: when both pages changed, the hat is applied on a later frame.
		if (koning.shouldWeUpdateTheModel)
		{
			if (koning.didWeChangeSoapboxPage)
			{
				Object_Soapbox soapboxEquipped = koning.garages[0].soapboxEquipped;
				if (soapboxEquipped != null)
				{
					soapboxEquipped.ApplySoapboxWithoutAnimation(zeepkistPoppetjeModel, false);
				}
				koning.didWeChangeSoapboxPage = false;
				koning.shouldWeUpdateTheModel = false;
				return;
			}
			if (koning.didWeChangeHatPage)
			{
				zeepkistPoppetjeModel.PutHatOn(koning.garages[0].hatEquipped, true);
				// hatEquipped is used without a null check here, unlike the soapbox branch.
				koning.lockedHat = koning.garages[0].hatEquipped.Copy();
				koning.didWeChangeHatPage = false;
				koning.shouldWeUpdateTheModel = false;
			}
		}
	}

	public void ResetPosition()
	{
		// Snaps the following body onto the sphere so the figure does not lag behind after a
		// reset.
		rbThatFollowsSphere.transform.position = sphereRb.transform.position;
	}

	public float boolToFloat(bool uh)
	{
		if (!uh)
		{
			return 0f;
		}
		return 1f;
	}

	/// <summary>
	/// True when any WASD or arrow key is held.
	/// </summary>
	public bool areWeMoving()
	{
		if (!new KeyValuePair<KeyCode, bool>(KeyCode.D, Input.GetKey(KeyCode.D)).Value && !new KeyValuePair<KeyCode, bool>(KeyCode.A, Input.GetKey(KeyCode.A)).Value && !new KeyValuePair<KeyCode, bool>(KeyCode.W, Input.GetKey(KeyCode.W)).Value && !new KeyValuePair<KeyCode, bool>(KeyCode.S, Input.GetKey(KeyCode.S)).Value && !new KeyValuePair<KeyCode, bool>(KeyCode.UpArrow, Input.GetKey(KeyCode.UpArrow)).Value && !new KeyValuePair<KeyCode, bool>(KeyCode.DownArrow, Input.GetKey(KeyCode.DownArrow)).Value && !new KeyValuePair<KeyCode, bool>(KeyCode.LeftArrow, Input.GetKey(KeyCode.LeftArrow)).Value)
		{
			return new KeyValuePair<KeyCode, bool>(KeyCode.RightArrow, Input.GetKey(KeyCode.RightArrow)).Value;
		}
		return true;
	}

	/// <summary>
	/// While the map allows it, the ball rolls where the held keys point (W and S or up and down
	/// forward and back, D and A or right and left sideways) with moveDrag, up to maxSpeed, and
	/// slows with stopDrag when they are let go; the figure's body follows the ball, upOffset above
	/// it.
	/// </summary>
	public void FixedUpdate()
	{
		if (!koning.AllowControl() || koning.isGarage)
		{
			return;
		}
		if (areWeMoving())
		{
			Vector3 direction = new Vector3(
				boolToFloat(Input.GetKey(KeyCode.D) || Input.GetKey(KeyCode.RightArrow)) - boolToFloat(Input.GetKey(KeyCode.A) || Input.GetKey(KeyCode.LeftArrow)), 0f,
				boolToFloat(Input.GetKey(KeyCode.W) || Input.GetKey(KeyCode.UpArrow)) - boolToFloat(Input.GetKey(KeyCode.S) || Input.GetKey(KeyCode.DownArrow)));
			sphereRb.drag = moveDrag;
			sphereRb.AddForce(direction.normalized * motionSpeed + Vector3.up * motionRise + addMotion);
			sphereRb.velocity = Vector3.ClampMagnitude(sphereRb.velocity, maxSpeed);
		}
		else
		{
			sphereRb.drag = stopDrag;
		}
		rbThatFollowsSphere.MovePosition(sphereRb.position + Vector3.up * upOffset);
	}
}
