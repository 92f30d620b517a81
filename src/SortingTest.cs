/*
 * Holds a WinCompare result list, empty at creation, and a checkpoint count.
 */
using System.Collections.Generic;
using UnityEngine;

public class SortingTest : MonoBehaviour
{
	public List<WinCompare.Result> playerResults = new List<WinCompare.Result>();

	public int amountOfCheckpoints;
}
