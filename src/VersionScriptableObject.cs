/*
 * Holds the version, patch and build numbers, the server build required, a test flag, a day, month
 * and year, and a debug gift flag. VersionString joins them in the form v.version.patch.build -
 * day-month-year.
 */
using System;
using System.Runtime.CompilerServices;
using UnityEngine;

[CreateAssetMenu(fileName = "VersionSO", menuName = "ScriptableObjects/VersionSO", order = 1)]
public class VersionScriptableObject : ScriptableObject
{
	[MethodImpl(MethodImplOptions.NoInlining)]
	public string VersionString()
	{
		return string.Concat(new object[]
		{
			"v.",
			this.version,
			".",
			this.patch,
			".",
			this.build,
			" - ",
			this.day,
			"-",
			this.month,
			"-",
			this.year
		});
	}

	[Header("Version Numbers")]
	public int version;

	public int patch;

	public int build;

	[Header("Required Server Build")]
	public int requiredServerBuild;

	[Header("Other Settings")]
	public bool isTestVersion;

	public int day;

	public VersionScriptableObject.CurrentMonth month;

	public int year;

	public string versionDescription;

	[Header("Debug Settings")]
	public bool debugGifts;

	/// <summary>
	/// VersionString prints the month as its member name. Unity stores the field as its position,
	/// from 0 to 11, so reordering the members changes saved assets.
	/// </summary>
	public enum CurrentMonth
	{
		Januari,
		Februari,
		Maart,
		April,
		Mei,
		Juni,
		Juli,
		Augustus,
		September,
		Oktober,
		November,
		December
	}
}
