using UnityEngine;

/// <summary>
/// The camera state of the race, written to the console on request.
/// </summary>
public class CamStates : MonoBehaviour
{
	public static CamStates instance;

	public int currentState;

	public void Awake()
	{
		instance = this;
	}

	public void UpdateConsoleDebug()
	{
		Debug.Log("Camera state: " + currentState);
	}
}
