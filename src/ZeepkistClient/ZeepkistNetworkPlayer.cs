/*
 * Extends PlayerBase with this client's view of one lobby player: its ghost, cosmetics, host flags
 * and per-level results. SetResult is the single path that stores results, and it raises
 * ZeepkistNetwork.PlayerResultsChanged. For the local player it also calls the client patch method
 * so the result goes out. Steam usernames are fetched by RequestUsername and later overwritten by
 * OnFriendPersonaStateChange when Steam reports a change.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;
using ZeepkistNetworking;

namespace ZeepkistClient
{
    public class ZeepkistNetworkPlayer : PlayerBase
    {
        /// <summary>
        /// Set only together with IsHost in SetHostValues; the world-state handler passes the
        /// packet's flags here.
        /// </summary>
        public bool canActAsHost;
        public bool IsLocal { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }
        public NetworkedZeepkistGhost Zeepkist;
        public bool AlreadyKnown;
        public List<WinCompare.SplitTime> SplitTimes = new List<WinCompare.SplitTime>();
        public PlayerCosmeticsPacket Cosmetics;

        /// <summary>
        /// Share of the lobby's levels this player has locally (0 to 1).
        /// </summary>
        public float ClientOwnsLevelPercentage;

        /// <summary>
        /// When this client first saw the player (Time.realtimeSinceStartup).
        /// </summary>
        public float JoinedAt = Time.realtimeSinceStartup;

        public struct Nick
        {
            public string Value;
        }

        /// <summary>
        /// Read-only aliases of Username, so they follow any later username change.
        /// </summary>
        public string username => Username;
        public string Name => Username;
        public string SteamProfileName => Username;
        public Nick NickName => new Nick { Value = Username };

        /// <summary>
        /// The username without rich-text brackets, as chat shows it.
        /// </summary>
        public string FixedUsername => (Username ?? "").Replace("<", "").Replace(">", "").Trim();

        /// <summary>
        /// SteamId builds its value from Steamid through the implicit conversion from ulong.
        /// </summary>
        public ulong steamID => Steamid;
        public global::Steamworks.SteamId SteamId => Steamid;
        public int championshipPoints => Champ;
        /// <summary>
        /// Returns this same object, not a copy.
        /// </summary>
        public PlayerBase LobbyPlayer => this;

        /// <summary>
        /// The spawner that placed this player's ghost.
        /// </summary>
        public NetworkedGhostSpawner manager;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetHostValues(bool _isHost, bool _canActAsHost)
        {
            canActAsHost = _canActAsHost;
            IsHost = _isHost;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetLocalResult(string leveluid, float time, int checkpoints, bool sendUpdate = true)
        {
            // Packs the level UID, time and checkpoint count into one Result before storing it.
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
            // When ResultExist gives an index for this level UID, that entry is overwritten in
            // place. Otherwise the result is appended, so a level first seen adds one entry.
            if (ResultExist(result.LevelUID, out int index))
            {
                Results[index] = result;
            }
            else
            {
                Results.Add(result);
            }

            // Fires for both replace and add, whatever sendUpdate is.
            ZeepkistNetwork.PlayerResultsChanged?.Invoke(this);

            // Only the local player sends its result, and only when sendUpdate is true.
            // SetLocalResult passes sendUpdate on.
            if (sendUpdate && IsLocal)
                velrelor.Zeepkist.Netcode.Client.CallPatch2();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetCosmetics(int ghostColor, int frontTire, int backTire, int antenna, int decal, int eyes, int mouth, int horns)
        {
            // Replaces the whole cosmetics packet and stamps it with this player's Id.
            Cosmetics = new PlayerCosmeticsPacket { Id = Id, GhostColor = ghostColor, FrontTire = frontTire, BackTire = backTire, Antenna = antenna, Decal = decal, Eyes = eyes, Mouth = mouth, Horns = horns };
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void RequestUsername()
        {
            SteamManager.RequestPlayerUsername(this);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void OnFriendPersonaStateChange(global::Steamworks.Friend friend)
        {
            // Only a matching Steam id renames the player. Any other friend's change is only
            // logged.
            if (Steamid == friend.Id.Value)
            {
                Username = friend.Name;
                Development.Log($"{friend.Name} changed their username");
            }
            Development.Log($"State change '{friend.Name}' '{Username}'");
        }
    }
}
