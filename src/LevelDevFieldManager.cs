using UnityEngine;
using UnityEngine.Events;

/// <summary>
/// Scene singleton whose inventory tab is redrawn, through the listeners set on it, when a lobby
/// level becomes valid.
/// </summary>
public class LevelDevFieldManager : MonoBehaviour
{
	public static LevelDevFieldManager Instance;

	public UnityEvent onRefreshInventoryTab = new UnityEvent();

	private void Awake()
	{
		Instance = this;
	}

	public void RefreshInventoryTab()
	{
		onRefreshInventoryTab.Invoke();
	}
}
