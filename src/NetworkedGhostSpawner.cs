using UnityEngine;

//should spawn only this zeepkist if that's enabled also. at least it should have been like that originally. it's not actually anymore i changed it.
//The idea was that if i should've made it for the network having multiple ghosts, but actually i made it so only one ghost would spawn because that was the only thing that worked back then.
public class NetworkedGhostSpawner : MonoBehaviour
{
    [Header("Prefab")]
    public NetworkedZeepkistGhost zeepkistGhostPrefab;

    public void Spawn(ZeepkistClient.ZeepkistNetworkPlayer player, Transform parent)
    {
    }
}
