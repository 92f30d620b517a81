/*
 * A container of a main string and lists of positions, directions, bools and strings.
 */
using System.Collections.Generic;
using UnityEngine;

public class SomeStuffFuckDamn
{
    public string mainString;
    public List<Vector3> positions;
    public List<Vector3> directions;
    public List<bool> bools;
    public List<string> strings;
}
