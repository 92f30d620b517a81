/*
 * Holds the state and helpers behind a level's results interface, which concrete modes draw in
 * DisplayInterfaceInternal. Callers hand over the results, header text boxes, owning player
 * manager and medal times. SetCurrentRaceInfo then derives the medals from the first result's
 * time, so results and medal times must already be set when it runs. DisplayInterface reparents
 * and shows the interface before the subclass fills it. The order of the MedalType values matters:
 * GetBetterMedal steps through it, and the time-trial subclass compares medals with < and >=.
 */
using System;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public abstract partial class LevelModeBase : MonoBehaviour
{
	public enum RacePointEnum
	{
		Checkpoints,
		Cats
	}

	/// <summary>
	/// Values from HelaasPindakaas up to Author rise in rank, and PersonalBest sits after Author.
	/// </summary>
	public enum MedalType
	{
		HelaasPindakaas,
		Finished,
		Bronze,
		Silver,
		Gold,
		Author,
		PersonalBest
	}

	public enum WinComparerEnum
	{
		None,
		TimeTrial,
		FreeStyle
	}

	public LevelScriptableObject GlobalLevel;

	[Header("User Interface")]
	public RectTransform thisGUI;

	[Header("Base Gamemode Settings")]
	public WinComparerEnum currentWinComparer;

	public RacePointEnum racePointsName;

	public TextMeshProUGUI header_title;

	public TextMeshProUGUI header_authorName;

	public TextMeshProUGUI header_gamemode;

	public Color defaultColor;

	public Color greenColor;

	public Color redColor;

	public Color yellowColor;

	public Color whiteColor;

	public PlayerManager manager;

	public int maxRacePoints;

	/// <summary>
	/// The time at index 0 feeds CurrentMedalWeJustBeat in SetCurrentRaceInfo.
	/// </summary>
	public List<WinCompare.Result> results;

	public List<WinCompare.ChampionshipResult> champResults;

	public MedalType currentMedal;

	public MedalType currentMedalWeJustBeat;

	public MedalType nextMedal;

	public float authorTime;

	public float personalBestTime;

	public float goldTime;

	public float silverTime;

	public float bronzeTime;

	public List<WinCompare.SplitTime> split_times;

	public bool displayUnlockedNotification;

	public void SetSplitTimes(List<WinCompare.SplitTime> times)
	{
		split_times = times;
	}

	public void DisplayUnlockedNotification()
	{
		displayUnlockedNotification = true;
	}

	public void SetHeaderTextboxes(TextMeshProUGUI _title, TextMeshProUGUI _author, TextMeshProUGUI _gamemode)
	{
		header_title = _title;
		header_authorName = _author;
		header_gamemode = _gamemode;
	}

	public void SetManager(PlayerManager _manager)
	{
		manager = _manager;
	}

	public void SetCurrentRaceInfo(PlayerManager _manager, int _maxRacePoints, MedalType _currentMedal)
	{
		// Calls for any other manager are logged and ignored, leaving the previous values in
		// place.
		if (_manager != manager)
		{
			DebugLog("This manager is not the one we registered, SKIPPING");
			return;
		}
		maxRacePoints = _maxRacePoints;
		currentMedal = _currentMedal;
		nextMedal = GetBetterMedal(_currentMedal);
		DebugLog("DisplayResults");
		// Results must be set and non-empty, and the medal times set, before this runs.
		currentMedalWeJustBeat = CurrentMedalWeJustBeat(results[0].time);
		DebugLog("DisplayValuesDone.");
	}

	public void SetCurrentRaceResults(List<WinCompare.Result> _results)
	{
		results = _results;
	}

	/// <summary>
	/// Clamps negative values to zero: -0.4 gives 0, and 3.2 stays 3.2.
	/// </summary>
	public float ReturnMin0(float what)
	{
		if (what < 0f)
		{
			return 0f;
		}
		return what;
	}

	public string GetMedalTranslation(MedalType medal)
	{
		return medal switch
		{
			MedalType.HelaasPindakaas => Translate("<color=red>HelaasPindakaas!!"), 
			MedalType.Finished => Translate("<color=white>Finished"), 
			MedalType.Bronze => Translate("<color=#cd7f32>Bronze"), 
			MedalType.Silver => Translate("<color=silver>Silver"), 
			MedalType.Gold => Translate("<color=#FFD700>Gold"), 
			MedalType.Author => Translate("<color=#008FFF>Author"), 
			MedalType.PersonalBest => Translate("<color=red>Your Best"), 
			_ => "<color=white>N/A", 
		};
	}

	public void SetHighScores(float author, float pb, float gold, float silver, float bronze)
	{
		authorTime = author;
		personalBestTime = pb;
		goldTime = gold;
		silverTime = silver;
		bronzeTime = bronze;
	}

	public float SetDeltaTime(TextMeshProUGUI deltaText, float timeToMeasureAgainst, float yourTime)
	{
		// A positive delta means slower. Your 41.2 against 40 gives +1.2 in red, and 39 gives a
		// green delta with no plus sign. Anything within a thousandth is white and gets an
		// exclamation mark.
		float delta = yourTime - timeToMeasureAgainst;
		deltaText.text = Appeaser.ConvertToRaceTime(delta);
		Color filter;
		if (Mathf.Abs(delta) < 0.001f)
		{
			filter = Color.white;
			deltaText.text += "<size=100%>!";
		}
		else
		{
			filter = ((!(delta > 0f)) ? greenColor : redColor);
			if (delta >= 0f)
			{
				deltaText.text = "+" + deltaText.text;
			}
		}
		// The chosen colour is passed with defaultColor to GetColorWithFilter instead of being
		// assigned directly.
		deltaText.color = AppearanceController.GetColorWithFilter(defaultColor, filter);
		return delta;
	}

	public float GetSplitVelocity(int index)
	{
		// The index is not range-checked here, so it must lie within split_times.
		return split_times[index].velocity;
	}

	public float GetSplit(int index)
	{
		return split_times[index].time;
	}

	public Sprite GetMedalImage(MedalType medal)
	{
		return medal switch
		{
			MedalType.HelaasPindakaas => GlobalLevel.helaasPindakaas, 
			MedalType.Finished => GlobalLevel.nonMedal, 
			MedalType.Bronze => GlobalLevel.bronzeImage, 
			MedalType.Silver => GlobalLevel.silverImage, 
			MedalType.Gold => GlobalLevel.goldImage, 
			MedalType.Author => GlobalLevel.authorImage, 
			MedalType.PersonalBest => GlobalLevel.pbImage, 
			_ => GlobalLevel.nonMedal, 
		};
	}

	public float GetTimeFromMedal(MedalType medal)
	{
		// Finished, HelaasPindakaas and PersonalBest have no threshold and get 99999.
		return medal switch
		{
			MedalType.Author => authorTime, 
			MedalType.Gold => goldTime, 
			MedalType.Silver => silverTime, 
			MedalType.Bronze => bronzeTime, 
			_ => 99999f, 
		};
	}

	public void DisplayInterface(Transform parent)
	{
		thisGUI.gameObject.SetActive(value: true);
		// The interface is reparented first, so the zero position and 1.5 scale apply relative to
		// the new parent.
		thisGUI.SetParent(parent);
		thisGUI.localPosition = Vector3.zero;
		thisGUI.localScale = Vector3.one * 1.5f;
		DisplayInterfaceInternal();
		DebugLog("SUCCESFULLY LAUNCHED INTERFACE");
	}

	public abstract void DisplayInterfaceInternal();

	/// <summary>
	/// The result screen is written in English; no translation table covers it, so the text is
	/// returned as given.
	/// </summary>
	public string Translate(string text)
	{
		return text;
	}

	public void DebugLog(string message)
	{
		// Prefixes the runtime class name, so a LevelMode_TimeTrial logs as [LevelMode_TimeTrial]
		// message.
		Debug.Log("[" + GetType().Name + "] " + message);
	}

	/// <summary>
	/// The medal one step up; Author and PersonalBest have nothing above them.
	/// </summary>
	public MedalType GetBetterMedal(MedalType medal)
	{
		// For example, Silver gives Gold and Gold gives Author.
		if (medal >= MedalType.Author)
		{
			return medal;
		}
		return medal + 1;
	}

	public IComparer<WinCompare.Result> GetResultComparer(int racepoints)
	{
		// Only TimeTrial gets a comparer; FreeStyle and None return null.
		if (currentWinComparer == WinComparerEnum.TimeTrial)
		{
			return new WinCompare.ResultComparer(racepoints);
		}
		return null;
	}

	public string GetChampPointsLocalized()
	{
		// None keeps the Champ Points label.
		string text = Translate("Champ Points");
		switch (currentWinComparer)
		{
		case WinComparerEnum.TimeTrial:
			text = Translate("Time");
			break;
		case WinComparerEnum.FreeStyle:
			text = Translate("Ladder Points");
			break;
		}
		return text;
	}

	public string GetLocalized1234st(int i)
	{
		// Numbers from 4 upward just append th, so 22 gives 22th.
		return i switch
		{
			1 => Translate("1st"), 
			2 => Translate("2nd"), 
			3 => Translate("3rd"), 
			_ => i.ToString() + Translate("th"), 
		};
	}

	public string GetLocalizedRacepoints()
	{
		if (racePointsName == RacePointEnum.Checkpoints)
		{
			return Translate("Checkpoints");
		}
		if (racePointsName == RacePointEnum.Cats)
		{
			return Translate("Cats");
		}
		return "N/A";
	}

	public abstract bool HasThisPlayerFinishedAccountingForRacepoints(WinCompare.Result result);

	public abstract bool DidWeGetMedal(MedalType type, WinCompare.Result result);

	public bool ShouldWeSaveTime()
	{
		int cleanResults = 0;
		bool result = false;
		// Counts the entries whose player name is not in CheatBox.addCheats. It stops as soon as
		// the local player's own entry is found in that list.
		foreach (WinCompare.Result entry in results)
		{
			if (!CheatBox.addCheats.Contains(entry.playerName))
			{
				cleanResults++;
			}
			if (CheatBox.addCheats.Contains(entry.playerName) && entry.playerNumber == manager.playerID.playerNumber)
			{
				result = true;
				break;
			}
		}
		// Saves only when the local player is not flagged and at least two entries are unflagged.
		// A solo list with one clean entry returns false.
		return !result && cleanResults >= 2;
	}

	public abstract bool DoWeAssumeRetry(WinCompare.Result result);

	public abstract MedalType CurrentMedalToBeat(float personalBest);

	public abstract MedalType CurrentMedalWeJustBeat(float time);
}
