using System.Collections.Generic;
using UnityEngine;

//should spawn only this zeepkist if that's enabled also. at least it should have been like that originally. it's not actually anymore i changed it.
//The idea was that if i should've made it for the network having multiple ghosts, but actually i made it so only one ghost would spawn because that was the only thing that worked back then.
public class NetworkedGhostSpawner : MonoBehaviour
{
    [Header("Prefab")]
    public NetworkedZeepkistGhost zeepkistGhostPrefab;

    public LobbyManager LobbyManager;

    /// <summary>
    /// The local player, whose soapbox carries the local player's ghost.
    /// </summary>
    public PlayerManager manager;

    /// <summary>
    /// The ghosts this spawner made, as spectator targets.
    /// </summary>
    public List<SpectatorZeepkistTarget> zeepkistGhosts = new List<SpectatorZeepkistTarget>();

    /// <summary>
    /// Places the player's ghost under parent, keeping the cosmetics it joined with.
    /// </summary>
    public void Spawn(ZeepkistClient.ZeepkistNetworkPlayer player, Transform parent)
    {
        NetworkedZeepkistGhost ghost = Instantiate(zeepkistGhostPrefab, parent);
        ghost.player = player;
        ghost.cosmetics = player.Zeepkist != null ? player.Zeepkist.cosmetics : player.Cosmetics;
        player.Zeepkist = ghost;
        player.manager = this;
        ghost.gameObject.SetActive(true);
        zeepkistGhosts.Add(new SpectatorZeepkistTarget { name = player.Username, transform = ghost.transform, ghost = ghost });
    }

    public void Start()
    {
        ZeepkistClient.ZeepkistNetwork.PlayerConnected += OnPlayerConnected;
    }

    public void OnDestroy()
    {
        ZeepkistClient.ZeepkistNetwork.PlayerConnected -= OnPlayerConnected;
    }

    /// <summary>
    /// A player who joins during the race gets its ghost at once.
    /// </summary>
    public void OnPlayerConnected(ZeepkistClient.ZeepkistNetworkPlayer player)
    {
        Spawn(player, transform);
    }

    /// <summary>
    /// Every player of the lobby has a ghost here, the local one on its own soapbox; those of players who left go.
    /// Then the client's frame runs.
    /// </summary>
    public void Update()
    {
        foreach (ZeepkistClient.ZeepkistNetworkPlayer player in ZeepkistClient.ZeepkistNetwork.PlayerList)
        {
            if (player.manager != this)
            {
                Spawn(player, player.IsLocal ? manager.ownPlayableCar.transform : transform);
            }
        }
        for (int i = zeepkistGhosts.Count - 1; i >= 0; i--)
        {
            NetworkedZeepkistGhost ghost = zeepkistGhosts[i].ghost;
            if (!ZeepkistClient.ZeepkistNetwork.Players.TryGetValue(ghost.player.Id, out ZeepkistClient.ZeepkistNetworkPlayer player) || player != ghost.player)
            {
                Destroy(ghost.gameObject);
                zeepkistGhosts.RemoveAt(i);
            }
        }
        ZeepkistClient.ZeepkistNetwork.Update();
    }
}
