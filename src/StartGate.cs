using UnityEngine;

/// <summary>
/// The start gate of a level. It stays first among the level's objects once its sort order is
/// locked.
/// </summary>
public class StartGate : MonoBehaviour
{
	public bool isSortOrderLocked;

	/// <summary>
	/// Shows the gate again after a level was loaded.
	/// </summary>
	public void RecheckStartGate()
	{
		gameObject.SetActive(true);
	}

	/// <summary>
	/// Moves an unlocked gate to the front of its siblings and locks it there.
	/// </summary>
	public void CheckSortOrderLock()
	{
		if (!isSortOrderLocked)
		{
			transform.SetAsFirstSibling();
			isSortOrderLocked = true;
		}
	}
}
