using UnityEngine;

/// <summary>
/// A name tag above a remote player; all tags share one parent, the Container, so they are shown
/// or hidden together.
/// </summary>
public class PlayerTag : MonoBehaviour
{
	public static GameObject Container;

	private void Awake()
	{
		if (transform.parent != null)
			Container = transform.parent.gameObject;
	}
}
