/*
 * Drives the boost, simple-boost, slow and fan-trail effects from the car's Rewired player buttons
 * and keyboard keys each frame, and does nothing while heading to the main menu. Pausing stops
 * everything. Otherwise, at most one branch of the fan-on, fan-off, raycast-boost-start and
 * raycast-boost-stop chain runs per frame, and then the boost button (3 or V) and the slow button
 * (2 or B) are checked on their own.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Rewired;
using UnityEngine;

public class BoosterFirePointer : MonoBehaviour
{
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void ToggleFanEffect(bool isOn)
	{
		int i = 0;
		int count = this.fanTrails.Count;
		while (i < count)
		{
			this.fanTrails[i].emitting = isOn;
			i++;
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Start()
	{
		this.cc = base.GetComponentInParent<New_ControlCar>();
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Update()
	{
		if (!MainMenuReferingTo.ToMainMenu)
		{
			// Pausing clears every flag and effect, but the button checks below still run in the
			// same frame.
			if (this.cc.GetIsPaused())
			{
				this.boost.ps_stop();
				this.slow.ps_stop();
				this.isBoosting = false;
				this.isSlowing = false;
				this.ToggleFanEffect(false);
				this.isFanning = false;
			}
			else if ((this.cc.rw.GetButton(4) || Input.GetKey(KeyCode.Z)) && !this.isFanning)
			{
				this.isFanning = true;
				this.ToggleFanEffect(true);
			}
			else if (!this.cc.rw.GetButton(4) && !Input.GetKey(KeyCode.Z) && this.isFanning)
			{
				this.isFanning = false;
				this.ToggleFanEffect(false);
			}
			else if (this.cc.GetLBRaycastIG() || this.cc.GetRBRaycastIG())
			{
				// Starts the raycast boost once; isBoosting_any keeps it from restarting each
				// frame, and a held boost button also blocks it. The simple boost plays only for
				// truck characters.
				if (!this.isBoosting & !this.isBoosting_any)
				{
					this.boost.ps_start();
					if (this.cc.IsTruckCharacter())
					{
						this.simpleboost.ps_start();
					}
					this.isBoosting_any = true;
					this.isFlying = false;
				}
			}
			else if (!this.cc.GetLBRaycastIG() && !this.cc.GetRBRaycastIG() && (this.isBoosting_any || this.isFlying))
			{
				this.boost.ps_stop();
				this.simpleboost.ps_stop();
				this.isBoosting_any = false;
				this.isFlying = false;
			}
			// While isBoosting_Omni is set, the button can neither start nor stop the boost.
			if ((this.cc.rw.GetButtonDown(3) || Input.GetKeyDown(KeyCode.V)) && !this.isBoosting && !this.isBoosting_Omni)
			{
				this.boost.ps_start();
				this.isBoosting = true;
			}
			else if ((this.cc.rw.GetButtonUp(3) || Input.GetKeyUp(KeyCode.V)) && this.isBoosting && !this.isBoosting_Omni)
			{
				this.boost.ps_stop();
				this.isBoosting = false;
			}
			if ((this.cc.rw.GetButtonDown(2) || Input.GetKeyDown(KeyCode.B)) && !this.isSlowing)
			{
				this.slow.ps_start();
				this.isSlowing = true;
				// Returning here skips the release check in the same frame as a press.
				return;
			}
			if ((this.cc.rw.GetButtonUp(2) || Input.GetKeyUp(KeyCode.B)) && this.isSlowing)
			{
				this.slow.ps_stop();
				this.isSlowing = false;
			}
		}
	}

	public New_ControlCar cc;

	public bool isBoosting;

	public bool isSlowing;

	public bool isBoosting_any;

	public bool isFanning;

	public bool isFeathering;

	public bool isBoosting_Omni;

	public bool isFlying;

	public UnityParticlesBridge boost;

	public UnityParticlesBridge simpleboost;

	public UnityParticlesBridge slow;

	public UnityParticlesBridge fly;

	public List<TrailRenderer> fanTrails;

	public GameObject boosterFlames;
}
