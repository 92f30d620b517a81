/*
 * Keeps a list of SomeStuffFuckDamn components and declares nothing else.
 */
using System.Collections.Generic;
using UnityEngine;

public class FixEdgeBug2021 : MonoBehaviour
{
	public List<SomeStuffFuckDamn> thingies;
}
