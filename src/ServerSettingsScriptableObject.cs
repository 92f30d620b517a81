/*
 * Keeps an official and a testing server address. IP and Port give the testing pair only while
 * IsTesting is set and the official pair otherwise.
 */
using System.Runtime.CompilerServices;
using UnityEngine;

[CreateAssetMenu(fileName = "ServerSettings", menuName = "ScriptableObjects/ServerSettings", order = 1)]
public class ServerSettingsScriptableObject : ScriptableObject
{
	public string IP
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			if (!this.IsTesting)
			{
				return this.OfficialIP;
			}
			return this.TestingIP;
		}
	}

	public int Port
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			if (!this.IsTesting)
			{
				return this.OfficialPort;
			}
			return this.TestingPort;
		}
	}

	public uint TickRate;

	/// <summary>
	/// This flag switches IP and Port together, so an official address is never paired with a
	/// testing port.
	/// </summary>
	[Header("⚠\uFE0F IsTesting affects BOTH client & server!! ⚠\uFE0F")]
	public bool IsTesting;

	[Header("Official")]
	public string OfficialIP;

	public int OfficialPort;

	[Header("Testing")]
	public string TestingIP;

	public int TestingPort;
}
