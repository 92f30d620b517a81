/*
 * Each frame prints the championship leaderboard flag and the local angles of the object named
 * wheel.
 */
using UnityEngine;

public class TestHorns : MonoBehaviour
{
    void Start()
    {
    }

    void Update()
    {

        print(NetworkMapLoader.IsChampionshipLeaderboard());

        Transform wheel = GameObject.Find("wheel").transform;

        print(wheel.localEulerAngles);

    }
}
