/*
 * Draws the time-trial results screen, picking a panel from the player manager's results struct:
 * solo challenge, test, online freeplay, or a split-screen table of up to four players. The solo
 * and test panels read the raw run time back from their own text box, reformat it, and compare it
 * with the base class's medal times and personal best. The online and split panels read the
 * results and championship lists instead. Medals come from CurrentMedalWeJustBeat, and some fields
 * of other components are read through reflection. After the panels are filled, ShouldWeSaveTime
 * decides between sending the time to the leaderboards and showing the warning line.
 */
using System.Collections.Generic;
using System.Reflection;
using static Steam_TheAchiever;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class LevelMode_TimeTrial : LevelModeBase
{
	public string gameModeName;

	[Header("User Interface 2")]
	public RectTransform GUI_Solo;

	public RectTransform GUI_Test;

	public RectTransform GUI_SplitAdventure;

	public RectTransform GUI_SplitFreeplay;

	public RectTransform GUI_Online;

	[Header("Solo")]
	public TextMeshProUGUI Solo_YourTime;

	public TextMeshProUGUI Solo_TimeToBeat_HelaasPindakaas;

	public TextMeshProUGUI Solo_TimeToBeat_Title;

	public TextMeshProUGUI Solo_TimeToBeat;

	public TextMeshProUGUI Solo_TimeToBeat_Delta;

	public Image Solo_TimeToBeat_Medal_Image;

	public TextMeshProUGUI Solo_AdventureFreeplayWarning;

	public TextMeshProUGUI Solo_NewPB;

	public BlinkTextVertex Solo_NewPBBlinker;

	public TextMeshProUGUI Solo_PersonalBest_Title;

	public TextMeshProUGUI Solo_PersonalBest;

	public TextMeshProUGUI Solo_PersonalBest_Delta;

	public TextMeshProUGUI Solo_NextMedal_Title;

	public TextMeshProUGUI Solo_NextMedalTime;

	public TextMeshProUGUI Solo_NextMedal_Delta;

	public Image Solo_NextMedal_Thumb;

	public TextMeshProUGUI Solo_UnlockedNewThing;

	public BlinkTextVertex Solo_UnlockedNewThingBlinker;

	[Header("Test")]
	public TextMeshProUGUI Test_YourTime;

	public TextMeshProUGUI Test_Result;

	public Image Test_Medal;

	[Header("Split Freeplay")]
	public TextMeshProUGUI Split_RaceResults_Title;

	public TextMeshProUGUI Split_ChampResults_Title;

	/// <summary>
	/// Rows 1 to 4 of the split-screen table. Race fields are filled from results, and Kamp fields
	/// from champResults.
	/// </summary>
	public TextMeshProUGUI P1_RacePosition;

	public TextMeshProUGUI P1_RaceName;

	public TextMeshProUGUI P1_RaceResult;

	public TextMeshProUGUI P1_KampPosition;

	public TextMeshProUGUI P1_KampName;

	public TextMeshProUGUI P1_KampResult;

	public TextMeshProUGUI P2_RacePosition;

	public TextMeshProUGUI P2_RaceName;

	public TextMeshProUGUI P2_RaceResult;

	public TextMeshProUGUI P2_KampPosition;

	public TextMeshProUGUI P2_KampName;

	public TextMeshProUGUI P2_KampResult;

	public TextMeshProUGUI P3_RacePosition;

	public TextMeshProUGUI P3_RaceName;

	public TextMeshProUGUI P3_RaceResult;

	public TextMeshProUGUI P3_KampPosition;

	public TextMeshProUGUI P3_KampName;

	public TextMeshProUGUI P3_KampResult;

	public TextMeshProUGUI P4_RacePosition;

	public TextMeshProUGUI P4_RaceName;

	public TextMeshProUGUI P4_RaceResult;

	public TextMeshProUGUI P4_KampPosition;

	public TextMeshProUGUI P4_KampName;

	public TextMeshProUGUI P4_KampResult;

	[Header("Online")]
	public TextMeshProUGUI Online_YourTime;

	public TextMeshProUGUI Online_YourTimeText;

	/// <summary>
	/// Needs at least as many entries as the top rows shown, up to three.
	/// </summary>
	public List<GUI_OnlineLeaderboardPosition> Online_Top3;

	public GUI_OnlineLeaderboardPosition Online_YourResult;

	public string Filter(string input, FilterPurpose purpose)
	{
		// Player names on every panel pass through here with FilterPurpose.Username.
		return TheFilter.Filter(input, purpose);
	}

	public override void DisplayInterfaceInternal()
	{
		// Only the TimeTrial comparer is handled. The early return also keeps GetResultComparer
		// from returning null further down.
		if (currentWinComparer != WinComparerEnum.TimeTrial)
		{
			DebugLog("not my win comparer!");
			return;
		}
		DisplayResults resultsStruct = manager.GetResultsStruct();
		DebugLog("Set unlocking");
		// The flag is raised by DisplayUnlockedNotification; when it is not set, the line is
		// hidden.
		if (displayUnlockedNotification)
		{
			DebugLog("Displaying Unlocked Notification");
			Solo_UnlockedNewThing.gameObject.SetActive(value: true);
			Solo_UnlockedNewThingBlinker.StartBlinker();
		}
		else
		{
			Solo_UnlockedNewThing.gameObject.SetActive(value: false);
		}
		// All panels start hidden, so an earlier showing leaves nothing active.
		GUI_Solo.gameObject.SetActive(value: false);
		GUI_Test.gameObject.SetActive(value: false);
		GUI_SplitAdventure.gameObject.SetActive(value: false);
		GUI_SplitFreeplay.gameObject.SetActive(value: false);
		GUI_Online.gameObject.SetActive(value: false);
		DebugLog(string.Concat(resultsStruct.multiplayType, " ", resultsStruct.levelMode));
		// Titles are reset every time; the solo branch then overwrites the time-to-beat title with
		// the medal name.
		Solo_TimeToBeat_Title.text = Translate("Medal to best");
		Solo_PersonalBest_Title.text = Translate("Your Best");
		Solo_PersonalBest_Title.color = whiteColor;
		Solo_NextMedal_Title.text = Translate("Next Medal");
		Online_YourTimeText.text = Translate("Your Best");
		if (resultsStruct.multiplayType == MultiplayType.Solo)
		{
			if (resultsStruct.levelMode == LevelType.Adventure)
			{
				header_gamemode.text = Translate("Challenge");
				GUI_Solo.gameObject.SetActive(value: true);
				DebugLog("Displaying Solo_TimeTrial Results");
				// This parses the text box, so the caller must have written the raw time into it
				// beforehand.
				float yourTime = Solo_YourTime.text.ToFloat();
				Solo_YourTime.text = Appeaser.ConvertToRaceTime(yourTime);
				currentMedal = CurrentMedalWeJustBeat(yourTime);
				// Same check as in CurrentMedalWeJustBeat: a GUI_B_ButtonManager forces the Author
				// medal.
				if (typeof(GUI_B_ButtonManager).IsInstanceOfType(manager.buttonManager))
				{
					currentMedal = MedalType.Author;
				}
				Solo_TimeToBeat_Medal_Image.sprite = GetMedalImage(currentMedal);
				Solo_TimeToBeat_Medal_Image.type = Image.Type.Simple;
				Solo_TimeToBeat_Medal_Image.preserveAspect = true;
				// The Author medal waits three seconds in its animation; every other medal waits
				// one.
				Solo_TimeToBeat_Medal_Image.GetComponent<AnimateThenDestroy>().Delay = ((currentMedal == MedalType.Author) ? 3f : 1f);
				Solo_TimeToBeat_Title.text = GetMedalTranslation(currentMedal);
				// The time-to-beat line uses currentMedalWeJustBeat, which SetCurrentRaceInfo set
				// from results[0], not the medal just computed from the text box.
				if (currentMedalWeJustBeat != MedalType.PersonalBest)
				{
					Solo_TimeToBeat.text = Appeaser.ConvertToRaceTime(GetTimeFromMedal(currentMedalWeJustBeat));
				}
				else
				{
					Solo_TimeToBeat.text = Appeaser.ConvertToRaceTime(personalBestTime);
				}
				SetDeltaTime(Solo_TimeToBeat_Delta, GetTimeFromMedal(currentMedalWeJustBeat), yourTime);
				// A new best needs either no stored best or a margin of more than a tenth of a
				// second. With a best of 40.00, a run of 39.95 does not qualify, but 39.85 does.
				if (yourTime + 0.1f < personalBestTime || personalBestTime == 0f)
				{
					Solo_NewPB.gameObject.SetActive(value: true);
					Solo_NewPBBlinker.StartBlinker();
				}
				SetDeltaTime(Solo_PersonalBest_Delta, personalBestTime, yourTime);
				// Reads the exit manager's private inLevelComputedTime flag by reflection and
				// shows the warning line when it is true.
				if ((bool)typeof(GUI_Z_ExitManager).GetField("inLevelComputedTime", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(manager.exitManager))
				{
					Solo_AdventureFreeplayWarning.gameObject.SetActive(value: true);
				}
			}
			else if (resultsStruct.levelMode == LevelType.Test)
			{
				header_gamemode.text = Translate("Test");
				GUI_Test.gameObject.SetActive(value: true);
				DebugLog("Displaying Test Results");
				float yourTime = Test_YourTime.text.ToFloat();
				Test_YourTime.text = Appeaser.ConvertToRaceTime(yourTime);
				currentMedal = CurrentMedalWeJustBeat(yourTime);
				// Without CheatBox.enableUnlock, HelaasPindakaas is raised to Finished and Author
				// is lowered to Gold. PersonalBest sits above Author in the enum and passes
				// through unchanged.
				if (!CheatBox.enableUnlock)
				{
					if (currentMedal < MedalType.Finished)
					{
						currentMedal = MedalType.Finished;
					}
					else if (currentMedal == MedalType.Author)
					{
						currentMedal = MedalType.Gold;
					}
				}
				Test_Medal.sprite = GetMedalImage(currentMedal);
				Test_Medal.type = Image.Type.Simple;
				Test_Medal.preserveAspect = true;
				Test_Medal.GetComponent<AnimateThenDestroy>().Delay = ((currentMedal == MedalType.Author) ? 3f : 1f);
				Test_Result.text = GetMedalTranslation(currentMedal);
			}
			else if (resultsStruct.levelMode == LevelType.OnlineFreeplayClimb || resultsStruct.levelMode == LevelType.OnlineFreeplayRace)
			{
				header_gamemode.text = Translate("Freeplay");
				GUI_Online.gameObject.SetActive(value: true);
				DebugLog("Displaying Online_TimeTrial Results");
				float yourTime = Online_YourTime.text.ToFloat();
				Online_YourTime.text = Appeaser.ConvertToRaceTime(yourTime);
				// With three or fewer results, that many top rows are filled and the local
				// player's row is flagged.
				if (results.Count <= 3)
				{
					for (int i = 0; i < results.Count; i++)
					{
						Online_Top3[i].Initialize(results[i].place, Filter(results[i].playerName, FilterPurpose.Username), Appeaser.ConvertToRaceTime(results[i].time), results[i].steamData.ReadUserSprite(), results[i].playerNumber == manager.playerID.playerNumber);
					}
				}
				else if (manager.playerID.placeInResults <= 4)
				{
					for (int j = 0; j < 3; j++)
					{
						Online_Top3[j].Initialize(results[j].place, Filter(results[j].playerName, FilterPurpose.Username), Appeaser.ConvertToRaceTime(results[j].time), results[j].steamData.ReadUserSprite(), results[j].playerNumber == manager.playerID.playerNumber);
					}
				}
				else
				{
					for (int k = 0; k < 3; k++)
					{
						Online_Top3[k].Initialize(results[k].place, Filter(results[k].playerName, FilterPurpose.Username), Appeaser.ConvertToRaceTime(results[k].time), results[k].steamData.ReadUserSprite());
					}
					// Otherwise the local player's entry is found by playerNumber and shown in its
					// own row.
					int yourIndex = 0;
					foreach (WinCompare.Result result in results)
					{
						if (result.playerNumber == manager.playerID.playerNumber)
						{
							break;
						}
						yourIndex++;
					}
					Online_YourResult.Initialize(results[yourIndex].place, Filter(results[yourIndex].playerName, FilterPurpose.Username), Appeaser.ConvertToRaceTime(results[yourIndex].time), results[yourIndex].steamData.ReadUserSprite(), isYourResult: true);
				}
			}
		}
		else if (resultsStruct.multiplayType == MultiplayType.SplitScreen)
		{
			// Other level modes leave both split panels hidden but still fill the rows below.
			if (resultsStruct.levelMode == LevelType.Adventure)
			{
				header_gamemode.text = Translate("Split Challenge");
				GUI_SplitAdventure.gameObject.SetActive(value: true);
			}
			else if (resultsStruct.levelMode == LevelType.Freeplay)
			{
				header_gamemode.text = Translate("Split Freeplay");
				GUI_SplitFreeplay.gameObject.SetActive(value: true);
			}
			Split_RaceResults_Title.text = Translate("Race Results");
			Split_ChampResults_Title.text = Translate("Championship Results");
			// Row 1 reads results[0] and champResults[0] without any check, so both lists need an
			// entry. Race positions come from placeP1.
			P1_RacePosition.text = GetLocalized1234st(results[0].placeP1);
			P1_KampPosition.text = GetLocalized1234st(champResults[0].place);
			P1_RaceName.text = Filter(results[0].playerName, FilterPurpose.Username);
			P1_KampName.text = Filter(champResults[0].playerName, FilterPurpose.Username);
			P1_RaceResult.text = GetChampPointsLocalized() + ": " + Appeaser.ConvertToRaceTime(results[0].time);
			// The championship score text is read by reflection through a field named
			// StringResult, looked up on the comparer's type.
			P1_KampResult.text = GetChampPointsLocalized() + ": " + (string)GetResultComparer(maxRacePoints).GetType().GetField("StringResult").GetValue(champResults[0]);
			// Rows 2 to 4 show dashes and a waiting label when their list is too short. The race
			// and championship columns are checked separately.
			if (results.Count >= 2)
			{
				P2_RacePosition.text = GetLocalized1234st(results[1].placeP1);
				P2_RaceName.text = Filter(results[1].playerName, FilterPurpose.Username);
				P2_RaceResult.text = GetChampPointsLocalized() + ": " + Appeaser.ConvertToRaceTime(results[1].time);
			}
			else
			{
				P2_RacePosition.text = "--";
				P2_RaceName.text = Translate("Waiting For Player...");
				P2_RaceResult.text = GetChampPointsLocalized() + ": --";
			}
			if (champResults.Count >= 2)
			{
				P2_KampPosition.text = GetLocalized1234st(champResults[1].place);
				P2_KampName.text = Filter(champResults[1].playerName, FilterPurpose.Username);
				P2_KampResult.text = GetChampPointsLocalized() + ": " + (string)GetResultComparer(maxRacePoints).GetType().GetField("StringResult").GetValue(champResults[1]);
			}
			else
			{
				P2_KampPosition.text = "--";
				P2_KampName.text = Translate("Waiting For Player...");
				P2_KampResult.text = GetChampPointsLocalized() + ": --";
			}
			if (results.Count >= 3)
			{
				P3_RacePosition.text = GetLocalized1234st(results[2].placeP1);
				P3_RaceName.text = Filter(results[2].playerName, FilterPurpose.Username);
				P3_RaceResult.text = GetChampPointsLocalized() + ": " + Appeaser.ConvertToRaceTime(results[2].time);
			}
			else
			{
				P3_RacePosition.text = "--";
				P3_RaceName.text = Translate("Waiting For Player...");
				P3_RaceResult.text = GetChampPointsLocalized() + ": --";
			}
			if (champResults.Count >= 3)
			{
				P3_KampPosition.text = GetLocalized1234st(champResults[2].place);
				P3_KampName.text = Filter(champResults[2].playerName, FilterPurpose.Username);
				P3_KampResult.text = GetChampPointsLocalized() + ": " + (string)GetResultComparer(maxRacePoints).GetType().GetField("StringResult").GetValue(champResults[2]);
			}
			else
			{
				P3_KampPosition.text = "--";
				P3_KampName.text = Translate("Waiting For Player...");
				P3_KampResult.text = GetChampPointsLocalized() + ": --";
			}
			if (results.Count >= 4)
			{
				P4_RacePosition.text = GetLocalized1234st(results[3].placeP1);
				P4_RaceName.text = Filter(results[3].playerName, FilterPurpose.Username);
				P4_RaceResult.text = GetChampPointsLocalized() + ": " + Appeaser.ConvertToRaceTime(results[3].time);
			}
			else
			{
				P4_RacePosition.text = "--";
				P4_RaceName.text = Translate("Waiting For Player...");
				P4_RaceResult.text = GetChampPointsLocalized() + ": --";
			}
			if (champResults.Count >= 4)
			{
				P4_KampPosition.text = GetLocalized1234st(champResults[3].place);
				P4_KampName.text = Filter(champResults[3].playerName, FilterPurpose.Username);
				P4_KampResult.text = GetChampPointsLocalized() + ": " + (string)GetResultComparer(maxRacePoints).GetType().GetField("StringResult").GetValue(champResults[3]);
			}
			else
			{
				P4_KampPosition.text = "--";
				P4_KampName.text = Translate("Waiting For Player...");
				P4_KampResult.text = GetChampPointsLocalized() + ": --";
			}
		}
		// Saving runs after every panel, including split screen.
		if (ShouldWeSaveTime())
		{
			if (Steam_Manager.LeaderboardInitialized)
			{
				GOD.instance.medalLogic.SetScoreToLeaderboardUI();
				// The leaderboard receives personalBestTime, not the time just parsed from the
				// text box.
				GOD.instance.sessionManager.SendTimeToLeaderboards(personalBestTime);
			}
			// With no stored best, the local best ghost is loaded unless
			// CheatBox.loadStealPerspective is set.
			if (!CheatBox.loadStealPerspective && personalBestTime == 0f)
			{
				DebugLog("Getting host ghost");
				GOD.instance.save_stealable.LoadLocalPCBestTimeGhostIntoStealable();
				DebugLog("Got host ghost");
			}
		}
		else
		{
			// When the time is not saved, the warning line is shown whichever panel is active.
			Solo_AdventureFreeplayWarning.gameObject.SetActive(value: true);
		}
	}

	public override bool HasThisPlayerFinishedAccountingForRacepoints(WinCompare.Result result)
	{
		// Only the local player's entry can count as finished; every other entry returns false.
		if (result.playerNumber == manager.playerID.playerNumber)
		{
			return result.finished;
		}
		return false;
	}

	public override bool DoWeAssumeRetry(WinCompare.Result result)
	{
		// As a result, any other player's result is treated as a retry.
		return !HasThisPlayerFinishedAccountingForRacepoints(result);
	}

	public override MedalType CurrentMedalToBeat(float personalBest)
	{
		// Take bronze 50, silver 40, gold 35 and author 30. A best of 38 returns Gold, a best of
		// 45 returns Silver, and a best under 30 returns Finished.
		if (personalBest == 0f)
		{
			return MedalType.Author;
		}
		if (personalBest >= bronzeTime)
		{
			return MedalType.Bronze;
		}
		if (personalBest >= silverTime)
		{
			return MedalType.Silver;
		}
		if (personalBest >= goldTime)
		{
			return MedalType.Gold;
		}
		if (personalBest >= authorTime)
		{
			return MedalType.Author;
		}
		return MedalType.Finished;
	}

	public override MedalType CurrentMedalWeJustBeat(float time)
	{
		// A GUI_B_ButtonManager returns Author before the time is looked at.
		GUI_B_ButtonManager gUI_B_ButtonManager = manager.buttonManager as GUI_B_ButtonManager;
		if (gUI_B_ButtonManager != null)
		{
			return MedalType.Author;
		}
		if (time == 0f)
		{
			return MedalType.HelaasPindakaas;
		}
		// A run slower than an existing best reports PersonalBest instead of any medal.
		if (personalBestTime != 0f && time > personalBestTime)
		{
			return MedalType.PersonalBest;
		}
		// Thresholds run slowest first, and a tie goes to the lower medal. With bronze 50, silver
		// 40, gold 35 and author 30, a time of 38 gives Silver and exactly 40 gives Bronze.
		if (time >= bronzeTime)
		{
			return MedalType.Finished;
		}
		if (time >= silverTime)
		{
			return MedalType.Bronze;
		}
		if (time >= goldTime)
		{
			return MedalType.Silver;
		}
		if (time >= authorTime)
		{
			return MedalType.Gold;
		}
		return MedalType.Author;
	}

	public override bool DidWeGetMedal(MedalType type, WinCompare.Result result)
	{
		// Only a Normal completion asking about PersonalBest can succeed, and only while no best
		// is stored.
		if (result.completeType == WinCompare.ResultType.Normal && type == MedalType.PersonalBest)
		{
			return personalBestTime == 0f;
		}
		return false;
	}

	public float GetBestHighScore()
	{
		// Returns WinCompare's stored solo time-trial score without the gold-time fallback used in
		// GameMode_TimeTrial.
		return WinCompare.instance.soloTimeTrialHighScore;
	}
}
