using UnityEngine;

/// <summary>
/// The start countdown; inputIsActive turns on when the racers may drive.
/// </summary>
public class AnimatedCountdown : MonoBehaviour
{
	public static AnimatedCountdown instance;

	public bool inputIsActive;

	public void Awake()
	{
		instance = this;
	}
}
