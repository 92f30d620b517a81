using System.Collections.Generic;
using UnityEngine.SceneManagement;
using UnityEngine;

public class GhostInMachineManager : MonoBehaviour
{
    public PlayerManager manager;

    /// <summary>
    /// The level being raced; its best run is kept and shown under its LevelUID.
    /// </summary>
    public LevelScriptableObject GlobalLevel;

    /// <summary>
    /// The soapbox the best run is shown with, and the ghost made from it for this race.
    /// </summary>
    public NetworkedZeepkistGhost ghostPrefab;
    public NetworkedZeepkistGhost ghost;

    public ReplayManager.ReplayInfo bestRun;

    /// <summary>
    /// The run being driven: a snapshot every physics step while the race clock runs.
    /// </summary>
    public BadReplay recording = new BadReplay { listOfSnapshots = new List<BadSnapshot>() };

    public bool wasFinished;

    //Before i switched to OnSceneLoaded for certain objects init i had to wait 1 second for the editor to load before it'd set everything 1 second in rather then at the scene start.
    //I got rid of this really bad coding practice when i figured out how to do currentEditor properly.

    void OnEnable()
    {
        SceneManager.sceneLoaded += OnSceneLoaded;
    }

    /// <summary>
    /// Has SceneManager.sceneLoaded's signature. A subscription made in OnEnable must be removed in
    /// OnDisable, or the event keeps calling a disabled object.
    /// </summary>
    void OnSceneLoaded(Scene scene, LoadSceneMode mode)
    {
        // A level under test keeps no score, so no run of it is kept or shown.
        if (PlayerManager.testMode)
        {
            enabled = false;
            return;
        }
        // The raced level's best run, when one was kept, races along as a ghost, and its time is the best to beat.
        GlobalLevel = PlayerManager.Instance.GetRacedLevel(GlobalLevel);
        bestRun = ReplayManager.Instance.GetReplay(GlobalLevel.LevelUID);
        WinCompare.instance.soloTimeTrialHighScore = bestRun != null ? bestRun.Time : 0f;
        if (bestRun == null || bestRun.ghost == null || bestRun.ghost.listOfSnapshots.Count == 0)
        {
            return;
        }
        ghost = Instantiate(ghostPrefab, transform);
        ghost.name = "Ghost";
        ghost.gameObject.SetActive(true);
        manager.currentMaster.Ghosts.Add(ghost);
        Debug.Log("Ghost of the best run (" + Appeaser.ConvertToRaceTime(bestRun.Time) + ") on " + GlobalLevel.LevelUID);
    }

    void Start()
    {
    }

    void FixedUpdate()
    {
        TimeTicker ticker = manager.respawntimer;
        if (!ticker.what_tick)
        {
            return;
        }
        List<BadSnapshot> snapshots = recording.listOfSnapshots;
        // The clock started again from zero: a new run is recorded.
        if (snapshots.Count > 0 && ticker.GetTicker() < snapshots[snapshots.Count - 1].currentTime)
        {
            snapshots.Clear();
        }
        Transform car = manager.controlCar.transform;
        snapshots.Add(new BadSnapshot { position = car.position, velocity = manager.controlCar.rb.velocity, eulerAngles = car.eulerAngles, currentTime = ticker.GetTicker() });
    }

    void Update()
    {
        if (manager.reset.actuallyFinished && !wasFinished)
        {
            KeepRun();
        }
        wasFinished = manager.reset.actuallyFinished;
        if (ghost != null)
        {
            MoveGhost(manager.respawntimer.GetTicker());
        }
    }

    /// <summary>
    /// The finished run becomes the level's replay when it is the first or faster than the kept one.
    /// </summary>
    public void KeepRun()
    {
        float time = manager.respawntimer.GetTicker();
        ReplayManager.ReplayInfo best = ReplayManager.Instance.GetReplay(GlobalLevel.LevelUID);
        if (best != null && best.Time <= time)
        {
            return;
        }
        List<WinCompare.SplitTime> splits = manager.currentMaster.splitTimes[manager.controlCar.netName];
        ReplayManager.Instance.Replays[GlobalLevel.LevelUID] = new ReplayManager.ReplayInfo
        {
            LevelUID = GlobalLevel.LevelUID,
            Time = time,
            Splits = splits.ConvertAll(split => split.time),
            velocities = splits.ConvertAll(split => split.velocity),
            ghost = recording
        };
        recording = new BadReplay { listOfSnapshots = new List<BadSnapshot>() };
        ReplayManager.Instance.SaveReplays();
    }

    /// <summary>
    /// Puts the ghost where the best run was at this race time, between the snapshots around it; before
    /// the start it waits at the first and after the finish it stays at the last.
    /// </summary>
    public void MoveGhost(float time)
    {
        List<BadSnapshot> snapshots = bestRun.ghost.listOfSnapshots;
        int next = snapshots.FindIndex(snapshot => snapshot.currentTime >= time);
        if (next < 0)
        {
            next = snapshots.Count - 1;
        }
        BadSnapshot from = snapshots[Mathf.Max(next - 1, 0)];
        BadSnapshot to = snapshots[next];
        float t = to.currentTime > from.currentTime ? Mathf.Clamp01((float)((time - from.currentTime) / (to.currentTime - from.currentTime))) : 1f;
        ghost.derivedVelocity = Vector3.Lerp(from.velocity, to.velocity, t);
        ghost.UpdatePosition(Vector3.Lerp(from.position, to.position, t), Quaternion.Slerp(Quaternion.Euler(from.eulerAngles), Quaternion.Euler(to.eulerAngles), t), false, time);
    }

    // OnDisable is called when the MonoBehaviour becomes disabled or inactive.
    void OnDisable()
    {
        SceneManager.sceneLoaded -= OnSceneLoaded;
    }

}
