/*
 * Drives a start block's lights from a timer in FixedUpdate. The timer advances only while
 * doingStartCountdown is set, time is not paused and the master is not in doingBopp. In state 0,
 * one second turns the red light on and sends the HUD a start event. In state 1, 0.4 s turns
 * orange on and sends it again. In state 2, another 0.4 s shows green alone and reaches state 3,
 * which matches no branch. RestartStartCountdown only switches the lights off.
 */
using TMPro;
using UnityEngine;

public class StartBlockCountdown : MonoBehaviour
{
	public BlockProperties properties;

	public GameMaster master;

	public GameObject startBlock;

	public bool debounce;

	public GameObject greenLight;

	public GameObject orangeLight;

	public GameObject redLight;

	public TextMeshPro timeText;

	public bool did;

	public bool doingStartCountdown;

	public int startCountdownState;

	public float countdownTimer;

	public void Start()
	{
		// Unity's null check: an unset or destroyed master is looked up in the scene.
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
		this.greenLight.SetActive(false);
		this.orangeLight.SetActive(false);
		this.redLight.SetActive(false);
	}

	[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public string GetStartAndFinishTimeDisplay()
	{
		// An unset text gives an empty string.
		if (!this.timeText)
		{
			return "";
		}
		return this.timeText.text;
	}

	public void FixedUpdate()
	{
		if (this.doingStartCountdown && Time.timeScale > 0f && !this.master.doingBopp)
		{
			// In FixedUpdate, Time.deltaTime is the fixed step, so the timer counts game seconds.
			this.countdownTimer += Time.deltaTime;
		}
		if (this.startCountdownState == 0)
		{
			if (this.countdownTimer >= 1f)
			{
				// Subtracting keeps the overshoot: 1.02 s leaves 0.02 s toward the next 0.4 s
				// step.
				this.countdownTimer -= 1f;
				this.startCountdownState = 1;
				this.redLight.SetActive(true);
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
				this.orangeLight.SetActive(true);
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
			this.startCountdownState = 3;
			this.greenLight.SetActive(true);
			this.redLight.SetActive(false);
			this.orangeLight.SetActive(false);
		}
	}
}
