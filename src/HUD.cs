using System;
using UnityEngine;

/// <summary>
/// The in-race heads-up display; the start countdown sends events to its countdown display.
/// </summary>
public class HUD : MonoBehaviour
{
	/// <summary>
	/// Plays the animator state named by each event sent to it.
	/// </summary>
	[Serializable]
	public class EventTarget
	{
		public Animator animator;

		public void SendEvent(string eventName)
		{
			if (animator)
			{
				animator.Play(eventName);
			}
		}
	}

	public static HUD instance;

	public EventTarget countdownFinish = new EventTarget();

	public void Awake()
	{
		instance = this;
	}
}
