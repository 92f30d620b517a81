using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;
using ZeepkistNetworking;

namespace ZeepkistClient
{
    /// <summary>
    /// Networked player as seen by this client, built and kept in ZeepkistNetwork.Players; IsLocal
    /// marks the entry whose Id equals NetworkClient.Uid.
    /// </summary>
    public class ZeepkistNetworkPlayer : PlayerBase
    {
        public bool canActAsHost;
        public bool IsLocal { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }
        public NetworkedZeepkistGhost Zeepkist;
        public bool AlreadyKnown;
        public List<WinCompare.SplitTime> SplitTimes = new List<WinCompare.SplitTime>();

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetHostValues(bool _isHost, bool _canActAsHost)
        {
            canActAsHost = _canActAsHost;
            IsHost = _isHost;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetLocalResult(string leveluid, float time, int checkpoints, bool sendUpdate = true)
        {
            PlayerBase.Result result = new PlayerBase.Result
            {
                LevelUID = leveluid,
                Time = time,
                CPs = checkpoints
            };

            SetResult(result, sendUpdate);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetResult(PlayerBase.Result result, bool sendUpdate = true)
        {
            // Results keep at most one entry per LevelUID: a new result for a known level replaces
            // the old one instead of adding a duplicate.
            if (ResultExist(result.LevelUID, out int index))
            {
                Results[index] = result;
            }
            else
            {
                Results.Add(result);
            }

            ZeepkistNetwork.PlayerResultsChanged?.Invoke(this);

            // Only the local player's results are pushed back out; remote players' results arrive
            // from the server and must not be echoed.
            if (sendUpdate && IsLocal)
                velrelor.Zeepkist.Netcode.Client.CallPatch2();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void RequestUsername()
        {
            SteamManager.RequestPlayerUsername(this);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void OnFriendPersonaStateChange(global::Steamworks.Friend friend)
        {
            // Persona changes arrive for any friend, so the username is only taken when the Steam
            // id matches this player.
            if (Steamid == friend.Id.Value)
            {
                Username = friend.Name;
                Development.Log($"{friend.Name} changed their username");
            }
            Development.Log($"State change '{friend.Name}' '{Username}'");
        }
    }
}
