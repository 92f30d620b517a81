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
        zeepkistGhosts.Add(new SpectatorZeepkistTarget { name = player.Username, transform = ghost.transform, ghost = ghost });
    }
}
