using System;
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;
using UnityEngine;
using static WinCompare;
using Debug = UnityEngine.Debug;

/// <summary>
/// Holds per-level replays in memory, writes them as JSON, and converts legacy replay files into
/// this format.
/// </summary>
public class ReplayManager : MonoBehaviour
{
    #region public variables
    public static ReplayManager instance;
    public DirectoryInfo ReplayDirectory;
    /// <summary>
    /// One replay per LevelUID. Dictionary.Add throws if a second replay for the same level is
    /// added.
    /// </summary>
    public Dictionary<string, ReplayInfo> Replays = new Dictionary<string, ReplayInfo>();
    #endregion
    
    #region class defs
    [Serializable]
    public class ReplayInfo
    {
        public string LevelUID;
        public float Time;

        public List<float> Splits;
        public List<float> velocities;
        /// <summary>
        /// The run itself: the soapbox's snapshots over the race time, which the ghost follows.
        /// </summary>
        public BadReplay ghost;
    }
    
    [Serializable]
    public class ZeepReplay
    {
        public string path;
        
        public string UID;
        public string RUID;
        public bool useTime;
        public int amountOfPlayers;
        public string levelName;
        public string author;
        public float time;
        public List<SplitTime> split_times;
    }
    #endregion
    
    #region properties

    public static ReplayManager Instance { get; set; }

    /// <summary>
    /// True while a replay is being played back.
    /// </summary>
    public static bool IsPlaying()
    {
        return GameMaster.isReplay;
    }


    #endregion

    public void Awake()
    {
        Instance = this;
        instance = this;
        ReplayDirectory = new DirectoryInfo(FileManager.GetZeepkistPath() + "Replays/Json");
        // The first time there is no replay folder yet, the old replays are converted into it.
        if (!ReplayDirectory.Exists)
        {
            ConvertOldReplays((progress, current, total) => Debug.Log($"Converting old replays {current + 1}/{total}"));
            return;
        }
        LoadReplays();
    }

    /// <summary>
    /// Reads every saved replay back; a file that reads as nothing is skipped, as LoadLegacyReplay does.
    /// </summary>
    public void LoadReplays()
    {
        foreach (var file in ReplayDirectory.GetFiles("*.json"))
        {
            var replay = JsonConvert.DeserializeObject<ReplayInfo>(FileManager.UsefulRead(file.FullName));
            if (replay == null)
            {
                Debug.Log($"Replay {file.Name} is empty, skipping");
                continue;
            }
            Replays[replay.LevelUID] = replay;
        }
    }

    public void SaveReplays()
    {
        ReplayDirectory.Create();
        foreach (var kvp in Replays)
        {
            var serialized = JsonConvert.SerializeObject(kvp.Value);
            // Each replay is written to <ReplayDirectory>/<LevelUID>.json. An existing file for
            // that level is replaced.
            FileManager.UsefulCreate(ReplayDirectory + "/" + kvp.Key + ".json", serialized.Split(new[] { "\n" }, StringSplitOptions.None));
        }
    }

    public ReplayInfo GetReplay(string leveluid)
    {
        Replays.TryGetValue(leveluid, out ReplayInfo replay);
        return replay;
    }
    
    /// <summary>
    /// need for allows progress to be reported. only used on first time
    /// finding old replays and converting them.
    /// </summary>
    public async void ConvertOldReplays(UnityEngine.Events.UnityAction<float, int, int> callback)
    {
        ReplayDirectory.Create();

        var totalLevels = LevelManager.Instance.GetAllLevels().Count;
        var current = 0;
        foreach (var file in FileManager.GetAllReplayLocations())
        {
            var oldReplay = LoadLegacyReplay(file);
            if (oldReplay == null)
                continue;
            var newReplay = new ReplayInfo();
            var level = LevelManager.Instance.GetFirstWorkshopLevel(UInt64.Parse(oldReplay.UID));

            if (level == null)
            {
                Debug.Log($"Level with UID: {oldReplay.UID} (workshop id:{oldReplay.UID}) not found, skipping");
                continue;
            }

            newReplay.LevelUID = level.LevelUID;
            Debug.Log($"Converting old replay for {level.LevelUID}");
            newReplay.Time = oldReplay.time;
            // The legacy format has no velocities or splits, so these start null and empty.
            newReplay.velocities = null;
            newReplay.Splits = new List<float>();
    
            // If two legacy files map to the same level, the faster one is kept.
            if (!Replays.TryGetValue(level.LevelUID, out var kept) || newReplay.Time < kept.Time)
                Replays[level.LevelUID] = newReplay;
            
            callback(((float)current) / totalLevels, current, totalLevels);
            current++;
        }
        
        // now that we're done, save ourselves so we don't have to do this again
        SaveReplays();
        Debug.Log($"Converted and saved all .profile zeeprecs to .json replays.");
    }

    public ZeepReplay LoadLegacyReplay(FileInfo file)
    {
        ZeepReplay readReplay =
            JsonConvert.DeserializeObject<ZeepReplay>(FileManager.UsefulRead(file.FullName));

        if (readReplay == null)
        {
            return null;
        }

        // Stores the folder that contained the file, not the file path itself.
        readReplay.path = file.Directory.ToString();

        return readReplay;
    }
}
