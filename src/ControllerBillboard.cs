/*
 * Slides a controls billboard toward pos when Rewired player 0 has at least one joystick, and
 * toward downpos otherwise. It does this only while the game is not starting, time is frozen and
 * the billboard is active. In those frames it also strips GenericButton components from the
 * billboard's folder buttons and takes Disabledoffset and Speed from BillBoardSolos or
 * BillBoardManagers. The coroutines ramp Disabledoffset to ±22, then call ShowOffStop.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Rewired;

public class ControllerBillboard : MonoBehaviour
{
	public GenerateAdventureModeControls Billboard;

	public float Disabledoffset;

	public float Speed;

	public bool HasController;

	public Player player;

	public Vector3 pos;

	public Vector3 downpos;

	public Rigidbody rb;

	public void Start()
	{
		this.player = ReInput.players.GetPlayer(0);
		// RaiseFromTheDead is started only when the billboard is not active and enabled.
		if (this.Billboard.isActiveAndEnabled)
		{
			return;
		}
		base.StartCoroutine(this.RaiseFromTheDead());
	}

	public void Update()
	{
		if (InGameManager.State != InGameManager.GameState.Starting && Time.timeScale == 0f && this.Billboard.isActiveAndEnabled)
		{
			// The joystick check is repeated every such frame, so plugging in or removing a
			// controller changes the target.
			this.HasController = (this.player.controllers.joystickCount >= 1);
			foreach (GameObject gameObject in this.Billboard.FolderButtons)
			{
				if (gameObject != null)
				{
					GenericButton component = gameObject.GetComponent<GenericButton>();
					if (component != null)
					{
						UnityEngine.Object.Destroy(component);
					}
				}
			}
			Vector3 position = this.Billboard.transform.position;
			if (this.HasController)
			{
				BillBoardSolos component2 = this.Billboard.gameObject.GetComponent<BillBoardSolos>();
				if (component2 != null)
				{
					this.Disabledoffset = component2.Disabledoffset;
					this.Speed = component2.Speed;
				}
				// Lerp factor is Time.unscaledDeltaTime * Speed, so the sign moves while time
				// scale is 0.
				position = Vector3.Lerp(this.Billboard.transform.position, this.pos, Time.unscaledDeltaTime * this.Speed);
			}
			else
			{
				BillBoardManagers component3 = this.Billboard.gameObject.GetComponent<BillBoardManagers>();
				if (component3 != null)
				{
					this.Disabledoffset = component3.Disabledoffset;
					this.Speed = component3.Speed;
				}
				position = Vector3.Lerp(this.Billboard.transform.position, this.downpos, Time.unscaledDeltaTime * this.Speed);
			}
			this.rb.MovePosition(position);
		}
	}

	public IEnumerator BuryHim()
	{
		if (this.HasController)
		{
			// With a controller, the offset first rises to 22, then RaiseFromTheDead checks the
			// joystick count again.
			while (this.Disabledoffset < 22f)
			{
				yield return null;
				this.Disabledoffset += Time.deltaTime * this.Speed;
			}
		}
		base.StartCoroutine(this.RaiseFromTheDead());
		yield break;
	}

	public IEnumerator RaiseFromTheDead()
	{
		this.HasController = (this.player.controllers.joystickCount >= 1);
		// The offset moves by Speed per scaled second, so with Speed 10 a ramp from 0 to 22 takes
		// 2.2 s and stops while the time scale is 0.
		if (!this.HasController)
		{
			while (this.Disabledoffset > -22f)
			{
				yield return null;
				this.Disabledoffset -= Time.deltaTime * this.Speed;
			}
		}
		else
		{
			while (this.Disabledoffset < 22f)
			{
				yield return null;
				this.Disabledoffset += Time.deltaTime * this.Speed;
			}
		}
		this.Billboard.ShowOffStop();
		yield break;
	}
}
