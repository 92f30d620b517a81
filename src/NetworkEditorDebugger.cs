/*
 * Keeps a list of tracked network transform samples for debugging. Each TrackedPosition pairs four
 * clocks with the received state, the state before it and the resulting positions. Awake creates
 * the list so it exists before Start or Update run.
 */
using System.Collections.Generic;
using UnityEngine;
using ZeepkistNetworking;

public class NetworkEditorDebugger : MonoBehaviour
{
    //Tracks positions, orients, velocities etc. Can draw gizmo's.


    public class TrackedPosition
    {
        public double ServerTime;
        public double Time;
        public double PastTime;
        public double SentTime;
        public NetworkTransformState State;
        public NetworkTransformState LastState;
        public Vector3 CurrentPosition;
        public Vector3 CurrentRotation;
        public Vector3 StatePosition;
    }

    public Rect WindowRect;
    public bool isActive = false;
    public int playerToTrack;
    public Vector2 scroll;

    public List<TrackedPosition> TrackedPositions;

    void Awake()
    {
        TrackedPositions = new List<TrackedPosition>();
    }

    void Start()
    {
    }

    void OnPlayerPositionUpdate(ZeepkistClient.ZeepkistNetworkPlayer player, PlayerZeepkistPositionPacket packet)
    {
    }

    void Update()
    {
    }

    void OnGUI()
    {
    }

    void OnDebuggerWindow(int id)
    {
    }

    

    void Clear()
    {
    }

    void OnDrawGizmosSelected()
    {
    }
}
