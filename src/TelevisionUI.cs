/*
 * On open, counts the adventure levels whose saved time for the current username is at or under a
 * per-level limit. It then writes that count, a gift message and the clothing gifts already owned
 * to the TV text.
 */
using System;
using UnityEngine;
using TMPro;
using System.Linq;

public class TelevisionUI : BaseUI
{
	[Header("References")]
	[SerializeField] public TMP_Text TVText;

	public LevelCollectionScriptableObject allAdventureLevelsSO;

	public override void OnOpen()
	{
		base.OnOpen();
		int alreadyCompletedAllLevels = 0;
		foreach (LevelScriptableObject allSoc in PlayerManager.Instance.allAdventureLevelsSO.levels)
		{
			// One file per user and level: AdventureMedals/<username><levelID>.txt under
			// persistentDataPath.
			string file = Application.persistentDataPath + "/AdventureMedals/" + PlayerManager.Instance.username + allSoc.levelID + ".txt";
			if (System.IO.File.Exists(file))
			{
				Debug.LogWarningFormat("({0}) Show me some medals", System.IO.File.ReadAllText(file));
				
				float newScore = 0;
				// The text is split on "!". With two parts the second is the score, otherwise the
				// first is. For example, "x!42.5" gives 42.5.
				var tmparr = System.IO.File.ReadAllText(file).Split(char.Parse("!"));

				if ((tmparr.Length == 2))
				{
					newScore = float.Parse(tmparr[1]);
				}
				else
				{
					newScore = float.Parse(tmparr[0]);
				}
				
				// The limit is the larger of finishTime and the number taken from carName. For
				// example, a score of 58 against max(60, 55) = 60 counts.
				float higherVal = Mathf.Max(allSoc.finishTime,
					LevelListingAiCars.GetEvenNumberFromString(allSoc.carName, "host"));
				
				Debug.Log(higherVal + " : " + newScore);

				if (newScore <= higherVal)
				{
					++alreadyCompletedAllLevels;
				}

			}
		}

			TVText.text = string.Format("You have beaten <color=blue>{0}</color> out of <color=blue>{1}</color> adventure levels!"+					"\n\nThe next time you beat this amount of levels, you'll get a piece of clothing!"+
                "\n\nYou have these gifts already:\n",alreadyCompletedAllLevels,allAdventureLevelsSO.levels.Count) +
                GetGiftString(0) + GetGiftString(1) + GetGiftString(2) + GetGiftString(3) + GetGiftString(4);

			               TVText.text += string.Format("\n\nYou have {0} levels to go until...!", 325 - alreadyCompletedAllLevels);
	}

	public string GetGiftString(int giftType)
	{
		// Gift i is listed when PlayerPrefs "ClothingGift" + i is 1, using the name of
		// availableClothes[i].
		if (PlayerPrefs.GetInt("ClothingGift" + giftType, 0) == 1)
		{
			return string.Format("<color=blue>\n{0}</color>\n ", PlayerManager.Instance.avatars.availableClothes[giftType]._name);
		}
		return "";
	}
}
