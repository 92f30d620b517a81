/*
 * Logs the test input with every backslash removed; forward slashes and all other characters stay.
 */
using UnityEngine;

public class TestSlashRemoval : MonoBehaviour
{
	public void Start()
	{
		TestBadWordFilter("monty");
	}

	public void TestBadWordFilter(string input)
	{
		string text = input;
		text = RemoveSlash(text);
		Debug.Log(text);
	}

	public string RemoveSlash(string input)
	{
		return input.Replace("\\", "");
	}
}
