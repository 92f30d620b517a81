using UnityEngine;

/// <summary>
/// Scene singleton with game-wide switches, such as whether online play is offered.
/// </summary>
public class GameManager : MonoBehaviour
{
	public static GameManager GM;

	public static GameManager Instance => GM;

	public bool allowOnlineMode;

	private void Awake()
	{
		GM = this;
	}
}
