using System.Collections.Generic;
using TMPro;
using UnityEngine;

/// <summary>
/// A block with a number of counters, read from the level file and shown on its texts.
/// </summary>
public class LevelBlockCounter : MonoBehaviour
{
	public int amount;

	public int[] ints;

	/// <summary>
	/// One text per counter.
	/// </summary>
	public List<TMP_Text> counterTexts = new List<TMP_Text>();

	public void SetCounterValue()
	{
		for (int i = 0; i < counterTexts.Count; i++)
		{
			counterTexts[i].text = ints[i].ToString();
		}
	}
}
