/*
 * Declares only fields: UI and player references, a spawner, a physics Scene, local identifiers,
 * round-timing doubles and a lobby string. No methods use them here.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class PhotonZeepkist : MonoBehaviour
{
	public UIManager UIManager;
	public PlayerManager manager;
	public NetworkedGhostSpawner spawner;
	public Color JoinLeaveColor;
	public Transform physicsSceneTransform;
	public Scene physicsScene;
	public string localUID;
	public ulong localWorkshopID;
	public double localTotalRoundTime;
	public double localRoundTimer;
	public double localStartRoundTime;
	public bool allowTimerToTick;
	public bool copyIDonCreate;
	public string lobbyWeWantToJoin;
}
