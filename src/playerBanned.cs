public class PlayerBanned
{
    /// <summary>
    /// A ulong holds the whole 64-bit Steam ID.
    /// </summary>
    public ulong steamID;
    public string name;

    /// <summary>
    /// The player as the lobby knew them when banned.
    /// </summary>
    public ZeepkistClient.ZeepkistNetworkPlayer playerdata;
}
