using UnityEngine;
using System.Collections.Generic;

public class FourPoints
{
    public List<Vector3> p;
}
