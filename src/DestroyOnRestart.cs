/*
 * A second after Start, calls ControlLODManually(false) on the GameMaster instance.
 */
using UnityEngine;

public class DestroyOnRestart : MonoBehaviour
{
	public GameMaster master;

	public void Start()
	{
		master = GameMaster.Instance;
		Invoke("Kill", 1f);
	}

	public void Kill()
	{
		master.ControlLODManually(false);
	}
}
