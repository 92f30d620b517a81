/*
 * A serializable replay kept as an ordered list of snapshots.
 */
using System;
using System.Collections.Generic;

[Serializable]
public class BadReplay
{
    public List<BadSnapshot> listOfSnapshots;
}
