/*
 * Spawn transforms: spawn1P alone, and lists spawns2P, spawns3P and spawns4P.
 */
using UnityEngine;
using System.Collections.Generic;

public class Spawns : MonoBehaviour
{
    public Transform spawn1P;
    public List<Transform> spawns2P;
    public List<Transform> spawns3P;
    public List<Transform> spawns4P;
}
