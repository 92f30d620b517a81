using System;
using System.Text.RegularExpressions;
using Steamworks;
using Steamworks.Data;
using UnityEngine;
using UnityEngine.SceneManagement;
using Object = UnityEngine.Object;

public class Steam_TheAchiever : MonoBehaviour
{
	public PlayerManager manager;

	public int previousMinute;

	/// <summary>
	/// Null until assigned in the inspector or in code.
	/// </summary>
	public string[] excludeList;

	public Regex timeValidator;

	/// <summary>
	/// The kinds of text a name filter can be applied to.
	/// </summary>
	public enum FilterPurpose
	{
		chat,
		player,
		room,
		level
	}
}
