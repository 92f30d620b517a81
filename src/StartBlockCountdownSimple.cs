/*
 * Runs the start countdown without lights and starts the race when it ends. RestartStartCountdown
 * arms it at state 0 with a zeroed timer. FixedUpdate then advances through state 1 after one
 * second and state 2 after another 0.4 s, sending the HUD a start event each time. After a final
 * 0.4 s it stops and calls the master's Go.
 */
using TMPro;
using UnityEngine;

public class StartBlockCountdownSimple : MonoBehaviour
{
	public BlockProperties properties;

	public GameMaster master;

	public GameObject startBlock;

	public bool debounce;

	public bool did;

	public bool doingStartCountdown;

	public int startCountdownState;

	public float countdownTimer;

	public void Start()
	{
		if (!this.master)
		{
			this.master = FindObjectOfType<GameMaster>();
		}
	}

	[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public void Restart()
	{
		this.did = false;
		this.debounce = false;
	}

	[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public void RestartStartCountdown()
	{
		this.debounce = false;
		// Worked: steps of 1 s, 0.4 s and 0.4 s mean Go fires after about 1.8 s of counted time.
		this.doingStartCountdown = true;
		this.countdownTimer = 0f;
		this.startCountdownState = 0;
	}

	public void FixedUpdate()
	{
		// A timeScale of 0 or the master's doingBopp pauses the count without losing what has
		// built up.
		if (this.doingStartCountdown && Time.timeScale > 0f && !this.master.doingBopp)
		{
			this.countdownTimer += Time.deltaTime;
		}
		if (this.startCountdownState == 0)
		{
			if (this.countdownTimer >= 1f)
			{
				this.countdownTimer -= 1f;
				this.startCountdownState = 1;
				if (HUD.instance)
				{
					HUD.instance.countdownFinish.SendEvent("start");
					return;
				}
			}
		}
		else if (this.startCountdownState == 1)
		{
			if (this.countdownTimer >= 0.4f)
			{
				this.countdownTimer -= 0.4f;
				this.startCountdownState = 2;
				if (HUD.instance)
				{
					HUD.instance.countdownFinish.SendEvent("start");
					return;
				}
			}
		}
		else if (this.startCountdownState == 2 && this.countdownTimer >= 0.4f)
		{
			this.countdownTimer -= 0.4f;
			// State 3 matches no branch, so the countdown stops here and the race goes.
			this.startCountdownState = 3;
			this.doingStartCountdown = false;
			this.master.Go();
		}
	}
}
