/*
 * Gives ZeepkistNetwork's static state an instance form: each property reads the live network
 * value on every get, and the join and disconnect events subscribe straight to ZeepkistNetwork's
 * own events.
 */
using System;
using ZeepkistClient;
using ZeepkistNetworking;

/// <summary>
/// The online state as the menus ask for it, read from ZeepkistNetwork.
/// </summary>
public class Networker
{
    public static Networker Instance = new Networker();

    public bool IsOnline
    {
        get { return ZeepkistNetwork.IsConnected; }
    }

    public bool IsConnectedAsHost
    {
        get { return ZeepkistNetwork.IsMasterClient; }
    }

    public ZeepkistLobby CurrentLobby
    {
        get { return ZeepkistNetwork.CurrentLobby; }
    }

    public event Action<ZeepkistNetworkPlayer> OnOnPlayerJoined
    {
        add { ZeepkistNetwork.PlayerConnected += value; }
        remove { ZeepkistNetwork.PlayerConnected -= value; }
    }

    public event Action<ZeepkistNetworkPlayer> OnOnPlayerDisconnected
    {
        add { ZeepkistNetwork.PlayerDisconnected += value; }
        remove { ZeepkistNetwork.PlayerDisconnected -= value; }
    }

    /// <summary>
    /// Unlike the two events above, this one is not forwarded to ZeepkistNetwork; its subscribers
    /// are kept on this instance.
    /// </summary>
    public event Action<ZeepkistNetworkPlayer> OnOnPlayerReadyChanged;
}
