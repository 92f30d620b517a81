/*
 * Fills the flying-camera overlay texts: field of view, target name, mode, level timer, a fixed
 * tooltip list and the level block. Awake stores the platform newline used to join lines, so it
 * must run before the text setters.
 */
using System;
using System.Runtime.CompilerServices;
using TMPro;
using UnityEngine;

public class FlyingCameraGUI : MonoBehaviour
{
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Awake()
	{
		this.newline = Environment.NewLine;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void SetFOV(float fovAmt)
	{
		// Rounded to the nearest whole degree; for example, 74.6 shows as 75°.
		this.fov.text = "FOV: " + Mathf.RoundToInt(fovAmt).ToString() + "°";
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void SetTarget(string playerName)
	{
		this.target.text = "Target: " + playerName;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void TranslateSmallToolTips()
	{
		this.smallTooltips.text = "up / down - M / N (zoom)" + this.newline + "W / A / S / D - move (faster)" + this.newline + "shift / control - slower / faster move" + this.newline + "q / e - roll" + this.newline + "< / > - clear roll" + this.newline + "r - reset scene" + this.newline + "f - next target" + this.newline + "f`` - previous target" + this.newline + "x - nikon camera" + this.newline + "o / p / i / k / j / l - multivision" + this.newline + "c - spaced / locked camera" + this.newline + "space - freeze";
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void SetLevelNameAndAuthor(LevelScriptableObject leveltje)
	{
		if (leveltje == null)
		{
			// A null level shows placeholder lines.
			this.levelAndAuthor.text = "Level: ???" + this.newline + "?" + this.newline + "Author: ???" + this.newline;
			return;
		}
		string text = "Unknown";
		// The author is the first mapper's Steam name; with no mappers it stays Unknown.
		if (leveltje.mappers != null && leveltje.mappers.Count >= 1)
		{
			text = leveltje.mappers[0].steamName;
		}
		this.levelAndAuthor.text = string.Concat(new string[] { "Level: ", leveltje.levelName, this.newline, leveltje.levelInitials, this.newline, "Author: ", text, this.newline });
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void SetLevelTimer(string timeee)
	{
		this.timer.text = timeee;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void SetMode(int camode_one_indexed)
	{
		// Converts the one-based UI mode to the zero-based state; for example, 3 becomes 2, which
		// is Chase.
		this.mode.text = "Mode: " + FlyingCameraScript.GetCameraModeByInt(camode_one_indexed - 1);
	}

	public string newline;

	public PlayerManager manager;

	public GameObject tooltipGUI;

	public GameObject cameraGUI;

	public GameObject smallLeaderboard;

	public TextMeshProUGUI target;

	public TextMeshProUGUI mode;

	public TextMeshProUGUI fov;

	public TextMeshProUGUI levelAndAuthor;

	public TextMeshProUGUI timer;

	public TextMeshProUGUI smallTooltips;
}
