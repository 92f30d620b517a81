/*
 * Debug check run by pressing F1 over the first two adventure levels. For each level it turns
 * every cosmetic that level unlocks, directly or through its packs, into an ItemConflictTester
 * tagged with its source. It has ProgressionManager.AddCosmeticsFromLevelInternal fill fresh gift
 * ID lists and wraps each ID in a GiftConflictTester. It then logs each pair of item testers that
 * compare equal and, for items without a duplicate, every gift tester that matches them. Awake
 * finds the managers in the scene.
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;
using UnityEngine;
using ZeepkistNetworking;

public class TestCosmeticConflicts : MonoBehaviour
{
	public LevelCollectionScriptableObject allAdventureLevelsSO;
	public ProgressionManager progressionManager;
	public CosmeticWardrobe wardrobe;
	public GiftsManager gifts;

	public void Awake()
	{
		this.progressionManager = UnityEngine.Object.FindObjectOfType<ProgressionManager>();
		this.wardrobe = UnityEngine.Object.FindObjectOfType<CosmeticWardrobe>();
		this.gifts = UnityEngine.Object.FindObjectOfType<GiftsManager>();
	}

	public void Update()
	{
		if (Input.GetKeyDown(KeyCode.F1))
		{
			Messenger.Log("pressing conflict tester", MsgLevel.Error);
			// The adventure collection must hold at least two levels.
			LevelInfo[] levelArr = new LevelInfo[]
			{
				this.allAdventureLevelsSO.collection[0],
				this.allAdventureLevelsSO.collection[1]
			};
			foreach (LevelInfo levelInfo in levelArr)
			{
				Messenger.Log("LEVEL: " + levelInfo.LevelName, MsgLevel.Error);
				// Direct unlocks come first, then each pack's contents; each source text starts
				// with a family prefix for the log.
				List<ItemConflictTester> list = new List<ItemConflictTester>();
				foreach (CosmeticItemBase item in levelInfo.CosmeticUnlocks.CosmeticZeepkist)
				{
					list.Add(this.CreateItemTester(item, "ZEEPKIST: "));
				}
				foreach (CosmeticItemBase item2 in levelInfo.CosmeticUnlocks.CosmeticHat)
				{
					list.Add(this.CreateItemTester(item2, "HAT: "));
				}
				foreach (CosmeticItemBase item3 in levelInfo.CosmeticUnlocks.CosmeticColor)
				{
					list.Add(this.CreateItemTester(item3, "COLOR: "));
				}
				foreach (CosmeticItemBase item4 in levelInfo.CosmeticUnlocks.CosmeticGlasses)
				{
					list.Add(this.CreateItemTester(item4, "GLASSES: "));
				}
				foreach (CosmeticItemBase item5 in levelInfo.CosmeticUnlocks.CosmeticWheels)
				{
					list.Add(this.CreateItemTester(item5, "WHEEL: "));
				}
				foreach (CosmeticItemBase item6 in levelInfo.CosmeticUnlocks.CosmeticParagliders)
				{
					list.Add(this.CreateItemTester(item6, "PARAGLIDER: "));
				}
				foreach (CosmeticItemBase item7 in levelInfo.CosmeticUnlocks.CosmeticHorn)
				{
					list.Add(this.CreateItemTester(item7, "HORN: "));
				}
				foreach (SteamWorkshopPack steamWorkshopPack in levelInfo.CosmeticUnlocks.PacksToUnlock)
				{
					foreach (CosmeticItemBase item8 in steamWorkshopPack.CosmeticsInPack.CosmeticZeepkist)
					{
						list.Add(this.CreateItemTester(item8, "ZEEPKIST: "));
					}
					foreach (CosmeticItemBase item9 in steamWorkshopPack.CosmeticsInPack.CosmeticHat)
					{
						list.Add(this.CreateItemTester(item9, "HAT: "));
					}
					foreach (CosmeticItemBase item10 in steamWorkshopPack.CosmeticsInPack.CosmeticColor)
					{
						list.Add(this.CreateItemTester(item10, "COLOR: "));
					}
					foreach (CosmeticItemBase item11 in steamWorkshopPack.CosmeticsInPack.CosmeticGlasses)
					{
						list.Add(this.CreateItemTester(item11, "GLASSES: "));
					}
					foreach (CosmeticItemBase item12 in steamWorkshopPack.CosmeticsInPack.CosmeticWheels)
					{
						list.Add(this.CreateItemTester(item12, "WHEEL: "));
					}
					foreach (CosmeticItemBase item13 in steamWorkshopPack.CosmeticsInPack.CosmeticParagliders)
					{
						list.Add(this.CreateItemTester(item13, "PARAGLIDER: "));
					}
					foreach (CosmeticItemBase item14 in steamWorkshopPack.CosmeticsInPack.CosmeticHorn)
					{
						list.Add(this.CreateItemTester(item14, "HORN: "));
					}
				}
				// Empty lists, one per family, that AddCosmeticsFromLevelInternal fills in place;
				// each ID is added to its list once.
				List<GiftConflictTester> list2 = new List<GiftConflictTester>();
				List<int> list3 = new List<int>();
				List<int> list4 = new List<int>();
				List<int> list5 = new List<int>();
				List<int> list6 = new List<int>();
				List<int> list7 = new List<int>();
				List<int> list8 = new List<int>();
				List<int> list9 = new List<int>();
				this.progressionManager.AddCosmeticsFromLevelInternal(levelInfo.CosmeticUnlocks, new GiftInfo
				{
					ZeepkistGifts = list3,
					HatGifts = list4,
					ColorGifts = list5,
					GlassesGifts = list6,
					WheelGifts = list7,
					ParaglidersGifts = list8,
					HornGifts = list9
				}, levelInfo.LevelUID);
				List<int> zeepkistGifts = list3;
				ZeepkistNetworking.CosmeticItemType familyType = CosmeticItemType.Zeepkist;
				foreach (int id in zeepkistGifts)
				{
					// Every gift tester carries secretGiftExists 1 together with its family and
					// ID, which IsGiftTheSame compares.
					list2.Add(new GiftConflictTester
					{
						secretGiftExists = 1,
						familyType = familyType,
						id = id
					});
				}
				List<int> hatGifts = list4;
				familyType = CosmeticItemType.Hat;
				foreach (int id2 in hatGifts)
				{
					list2.Add(new GiftConflictTester
					{
						secretGiftExists = 1,
						familyType = familyType,
						id = id2
					});
				}
				List<int> colorGifts = list5;
				familyType = CosmeticItemType.BodyPaint;
				foreach (int id3 in colorGifts)
				{
					list2.Add(new GiftConflictTester
					{
						secretGiftExists = 1,
						familyType = familyType,
						id = id3
					});
				}
				List<int> glassesGifts = list6;
				familyType = CosmeticItemType.Glasses;
				foreach (int id4 in glassesGifts)
				{
					list2.Add(new GiftConflictTester
					{
						secretGiftExists = 1,
						familyType = familyType,
						id = id4
					});
				}
				List<int> wheelGifts = list7;
				familyType = CosmeticItemType.Wheel;
				foreach (int id5 in wheelGifts)
				{
					list2.Add(new GiftConflictTester
					{
						secretGiftExists = 1,
						familyType = familyType,
						id = id5
					});
				}
				List<int> paraglidersGifts = list8;
				familyType = CosmeticItemType.Paraglider;
				foreach (int id6 in paraglidersGifts)
				{
					list2.Add(new GiftConflictTester
					{
						secretGiftExists = 1,
						familyType = familyType,
						id = id6
					});
				}
				List<int> hornGifts = list9;
				familyType = CosmeticItemType.Horn;
				foreach (int id7 in hornGifts)
				{
					list2.Add(new GiftConflictTester
					{
						secretGiftExists = 1,
						familyType = familyType,
						id = id7
					});
				}
				Messenger.Log("------- PROCESSING", MsgLevel.Info);
				// Every item is compared with every other one, so a duplicated pair is logged
				// twice, once from each side; e.g. two equal hats at 0 and 3 log at j 0, k 3 and
				// again at j 3, k 0.
				for (int j = 0; j < list.Count; j++)
				{
					ItemConflictTester rightSide = list[j];
					bool flag = false;
					for (int k = 0; k < list.Count; k++)
					{
						if (k != j)
						{
							ItemConflictTester leftSide = list[k];
							if (this.IsCosmeticTesterTheSame(leftSide, rightSide))
							{
								flag = true;
								Messenger.Log(string.Concat("DUPLICATE COSMETIC: SOURCE ", leftSide.source, "  -  ", rightSide.source), MsgLevel.Warning);
							}
						}
					}
					// Gift overlaps are only looked for on items that had no duplicate.
					if (!flag)
					{
						for (int l = 0; l < list2.Count; l++)
						{
							if (this.IsGiftTheSame(list2[l], rightSide))
							{
								Messenger.Log("gift " + list2[l].id.ToString() + " - " + list2[l].familyType.ToString() + " OVERLAPS WITH: " + rightSide.source, MsgLevel.Warning);
							}
						}
					}
				}
				Messenger.Log("------- DONE PROCESSING", MsgLevel.Info);
			}
		}
	}

	public ItemConflictTester CreateItemTester(CosmeticItemBase item, string source)
	{
		// WreckingBall and Normal are told apart by isBaseGameItem 1 and 2 and get no ID; the six
		// families set ID and family. Any other item keeps the values a new tester starts with.
		ItemConflictTester itemConflictTester = new ItemConflictTester();
		itemConflictTester.source = source + item.name;
		if (item is WreckingBall)
		{
			itemConflictTester.isBaseGameItem = 1;
		}
		else if (item is Normal)
		{
			itemConflictTester.isBaseGameItem = 2;
		}
		else if (item is Hat)
		{
			itemConflictTester.id = item.Id;
			itemConflictTester.familyType = CosmeticItemType.Hat;
		}
		else if (item is Glasses)
		{
			itemConflictTester.id = item.Id;
			itemConflictTester.familyType = CosmeticItemType.Glasses;
		}
		else if (item is BodyPaint)
		{
			itemConflictTester.id = item.Id;
			itemConflictTester.familyType = CosmeticItemType.BodyPaint;
		}
		else if (item is Wheel)
		{
			itemConflictTester.id = item.Id;
			itemConflictTester.familyType = CosmeticItemType.Wheel;
		}
		else if (item is Paraglider)
		{
			itemConflictTester.id = item.Id;
			itemConflictTester.familyType = CosmeticItemType.Paraglider;
		}
		else if (item is Horn)
		{
			itemConflictTester.id = item.Id;
			itemConflictTester.familyType = CosmeticItemType.Horn;
		}
		return itemConflictTester;
	}

	public bool IsGiftTheSame(GiftConflictTester gift1, ItemConflictTester gift2)
	{
		return gift1.secretGiftExists == gift2.secretGiftExists && gift1.familyType == gift2.familyType && gift1.id == gift2.id;
	}

	public bool IsCosmeticTesterTheSame(ItemConflictTester cosmeticTester1, ItemConflictTester cosmeticTester2)
	{
		// Compares the base-game marker, family and ID, so two WreckingBall testers are equal, as
		// are two items of one family with the same ID.
		return cosmeticTester1.isBaseGameItem == cosmeticTester2.isBaseGameItem && cosmeticTester1.familyType == cosmeticTester2.familyType && cosmeticTester1.id == cosmeticTester2.id;
	}

	public bool IsCosmeticTheSame(CosmeticItemBase cosmetic1, CosmeticItemBase cosmetic2)
	{
		// Two WreckingBall or two Normal items always match; family items match on ID only within
		// the same type, and mixed types never match.
		if (cosmetic1 is WreckingBall && cosmetic2 is WreckingBall)
		{
			return true;
		}
		if (cosmetic1 is Normal && cosmetic2 is Normal)
		{
			return true;
		}
		if (cosmetic1 is Hat && cosmetic2 is Hat)
		{
			return cosmetic1.Id == cosmetic2.Id;
		}
		if (cosmetic1 is Glasses && cosmetic2 is Glasses)
		{
			return cosmetic1.Id == cosmetic2.Id;
		}
		if (cosmetic1 is BodyPaint && cosmetic2 is BodyPaint)
		{
			return cosmetic1.Id == cosmetic2.Id;
		}
		if (cosmetic1 is Wheel && cosmetic2 is Wheel)
		{
			return cosmetic1.Id == cosmetic2.Id;
		}
		if (cosmetic1 is Paraglider && cosmetic2 is Paraglider)
		{
			return cosmetic1.Id == cosmetic2.Id;
		}
		return cosmetic1 is Horn && cosmetic2 is Horn && cosmetic1.Id == cosmetic2.Id;
	}

	public string[] FastCSVSplit(string line)
	{
		// Splits on commas outside double quotes, as the level loader does; a null line gives one
		// empty field.
		return Regex.Split(line ?? "", ",(?=(?:[^\"]*\"[^\"]*\")*[^\"]*$)", RegexOptions.Compiled);
	}
}
