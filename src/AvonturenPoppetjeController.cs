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

	public void Start()
	{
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

	public void FixedUpdate()
	{
	}
}
