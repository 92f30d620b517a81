/*
 * Drives the garage and the cosmetic data behind it through console lines, then checks the screen
 * dump, the saved progression file and objects in later scenes. The first two tests restart the
 * program over the same data folder between steps, so a choice or an unlock passes the check only
 * if it was written there. The first also spawns a race soapbox and compares its materials, hat
 * and horn with the garage's. The last two build cosmetic data in memory once the main menu is up:
 * a level collection for the conflict tester, and ID sets turned into wardrobe items and back.
 */
using System;
using System.IO;
using Start;
using UnityEngine;
using ZeepkistNetworking;
using Xunit;

public class GarageTests : GameTest
{
    // From the start to the main menu's play screen, and its garage button.
    static void OpenGarage()
    {
        // Return opens the play screen, and 1.5 seconds of frames pass before the garage button is
        // clicked.
        StartToMainMenu();
        Line("Return");
        Run(1.5f);
        Line("click Garage");
    }

    // The screen shows the item's label with the mark of the worn item under it.
    static bool ShownAsCurrent(string label)
    {
        // The dump is split into lines and each line is trimmed, so indentation does not matter,
        // but the label must be the whole text of its line.
        string[] lines = HostConsole.Screen().Split('\n');
        int at = Array.FindIndex(lines, l => l.Trim() == "Text \"" + label + "\"");
        // The bounds check gives false, rather than an exception, when the label is missing or is
        // on the last line.
        return at >= 0 && at + 1 < lines.Length && lines[at + 1].Trim() == "Current";
    }

    /// <summary>
    /// The item counts as locked when the line just above its label carries the disabled mark.
    /// </summary>
    static bool ShownLocked(string label)
    {
        string[] lines = HostConsole.Screen().Split('\n');
        int at = Array.FindIndex(lines, l => l.Trim() == "Text \"" + label + "\"");
        return lines[at - 1].Contains("(disabled)");
    }

    [Fact]
    public void TheSoapboxColourHatAndHornChosenInTheGarageAreKeptAfterARestartAndWornByTheRaceSoapbox()
    {
        // The clicks choose the soapbox first, then move up the menus for a colour, a hat and a
        // horn. Only the first and last choices are checked on this screen; the rest are checked
        // after the restart and in the race.
        OpenGarage();
        Line("click Item1");
        Line("click Item2");
        Assert.True(ShownAsCurrent("Racer"));
        Line("click Up");
        Line("click Item2");
        Line("click Item1");
        Line("click Item2");
        Line("click Up");
        Line("click Up");
        Line("click Item3");
        Line("click Item2");
        Line("click Up");
        Line("click Item6");
        Line("click Item2");
        Assert.True(ShownAsCurrent("Honk"));

        // Restart keeps the data folder, so whatever shows as current afterwards must have been
        // saved there.
        Restart();
        OpenGarage();
        Line("click Item3");
        Assert.True(ShownAsCurrent("Top hat"));
        // The garage object is kept so its horn action can be compared with the race car's at the
        // end.
        v16_Garage garage = UnityEngine.Object.FindObjectOfType<v16_Garage>();
        Assert.True(garage.currentHornIsOneShot);

        // The soapbox that the race spawns (an adventure level's race) wears the player's cosmetics and horn.
        PlayerManager.testMode = false;
        // Back returns to the play screen and Adventure opens the adventure scene, where Return
        // starts the race.
        Line("click Back");
        Line("click Adventure");
        Assert.True(Frames.RunUntil(() => ActiveScene == AdventureScene.Name, 300));
        Frames.Step();
        Line("Return");
        // The car is looked up only once the level holds its three blocks, so the car found is the
        // one the race spawned.
        Assert.True(Frames.RunUntil(() => ActiveScene == RaceScene.Name && GameMaster.instance != null && GameMaster.instance.levelScriptableObject.GetChildCount() == 3, 300));
        New_ControlCar car = UnityEngine.Object.FindObjectOfType<New_ControlCar>();
        SetupModelCar soapbox = car.GetComponentInChildren<SetupModelCar>();
        // Names are compared, not objects: the chosen colour shows up as the same skin material on
        // the character and on a leg.
        Assert.Equal("Racer body", soapbox.soapbox.sharedMaterial.name);
        Assert.Equal("Top hat", soapbox.theHat.item.itemName);
        Assert.Same(soapbox.hatParent, soapbox.theHat.transform.parent);
        Assert.Equal("Red skin", soapbox.character.sharedMaterial.name);
        Assert.Equal("Red skin", soapbox.rightLeg.sharedMaterial.name);
        // The horn is the active cosmetic whose first apply target is the horn slot.
        Assert.Equal("Honk", soapbox.activeStuff.Find(a => a.cosmeticInstance.whereCanThisCosmeticBeApplied[0] == ApplyCosmeticToEnum.Horn)
            .cosmeticInstance.cosmeticItem.item.itemName);
        Assert.True(car.currentHornIsOneShot);
        Assert.Equal(1, car.currentHornTone);
        // Assert.Same requires the car to hold the very action object the garage holds, not merely
        // an equal one.
        Assert.Same(garage.hornAction, car.Horn);
    }

    [Fact]
    public void ALockedItemCantBeChosenUntilTheGiftBlockOfARacedLevelUnlocksIt()
    {
        OpenGarage();
        Line("click Item1");
        // Item1 opens the soapbox list, where the bathtub row is disabled, and clicking its slot
        // must not make it current.
        Assert.True(ShownLocked("Bathtub"));
        Line("click Item3");
        Assert.False(ShownAsCurrent("Bathtub"));

        // Freeplay races a level with a gift block (its first gift of the first type, the bathtub), which the soapbox
        // enters; the gift's counter sign and, from the next pause on, the pause menu count it.
        PlayerManager.testMode = false;
        // Start, two checkpoints, finish and the gift make five blocks, which is the child count
        // awaited below.
        WriteFreeplayLevel(LevelLoader.LevelsFolder, BlockEditParts.GiftBlock);
        Line("click Back");
        Line("click Freeplay");
        Assert.True(Frames.RunUntil(() => ActiveScene == RaceScene.Name && GameMaster.instance != null && GameMaster.instance.levelScriptableObject.GetChildCount() == 5, 300));
        // The soapbox is made to enter the gift, and five seconds of frames let the pickup and the
        // sign update run.
        Line("touch Gift(Clone)");
        Run(5f);
        Assert.Contains("ZeeproomsGifts \"1\"", HostConsole.Screen());
        // Two Escapes open and close one pause; after a short wait the third Escape opens a fresh
        // pause menu, whose count is checked.
        Line("Escape");
        Line("Escape");
        Run(0.6f);
        Line("Escape");
        Assert.Contains("Zeeprooms gifts: 1/1", HostConsole.Screen());
        // The unlock is already in the progression file before the restart, with 3 in the list; 3
        // is the soapbox ID read back at the end.
        Assert.Contains("\"UnlockedZeepkists\":[1,2,3]", File.ReadAllText(Path.Combine(dataPath, "DataZProgressionEditor.json")));

        Restart();
        OpenGarage();
        Line("click Item1");
        Assert.False(ShownLocked("Bathtub"));
        Line("click Item3");
        Assert.True(ShownAsCurrent("Bathtub"));
        Assert.Equal(3, ProgressionManager.Instance.GetAdventureCosmetics().Zeepkist);
    }

    [Fact]
    public void TheConflictTesterReportsACosmeticThatALevelGivesTwiceAndTellsFamiliesApart()
    {
        StartToMainMenu();
        // Twice gives the same hat twice, once directly and once through a pack it unlocks. Once
        // gives one hat and one pair of glasses, so only Twice's hat can be reported.
        CosmeticWardrobe wardrobe = CosmeticWardrobe.jw;
        var levels = ScriptableObject.CreateInstance<LevelCollectionScriptableObject>();
        var twice = new LevelInfo { level_name = "Twice" };
        twice.CosmeticUnlocks.CosmeticHat.Add(wardrobe.everyHat[3]);
        var pack = ScriptableObject.CreateInstance<SteamWorkshopPack>();
        pack.CosmeticsInPack.CosmeticHat.Add(wardrobe.everyHat[3]);
        twice.CosmeticUnlocks.PacksToUnlock.Add(pack);
        var once = new LevelInfo { level_name = "Once" };
        once.CosmeticUnlocks.CosmeticHat.Add(wardrobe.everyHat[1]);
        once.CosmeticUnlocks.CosmeticGlasses.Add(wardrobe.everyGlasses[1]);
        levels.collection.Add(twice);
        levels.collection.Add(once);
        new GameObject("ConflictTester").AddComponent<TestCosmeticConflicts>().allAdventureLevelsSO = levels;

        // The real writer is restored in finally, so a failing line cannot leave later output
        // captured.
        TextWriter console = Console.Out;
        var log = new StringWriter();
        Console.SetOut(log);
        try
        {
            Line("F1");
        }
        finally
        {
            Console.SetOut(console);
        }
        Assert.Contains("DUPLICATE COSMETIC: SOURCE HAT: Pumpkin  -  HAT: Pumpkin", log.ToString());
        // Neither the hat nor the glasses given once may be reported, although both sit at index 1
        // of their own lists; the report matches within one family only.
        Assert.DoesNotContain("Cap  -", log.ToString());
        Assert.DoesNotContain("Shades", log.ToString());
    }

    [Fact]
    public void IDsTurnIntoTheWardrobesCosmeticsAndBackAndUnknownOnesIntoItsErrorItems()
    {
        StartToMainMenu();
        // The same set is used again for the JSON round trip and the player-specific check below.
        var ids = new CosmeticIDs { Zeepkist = 2, Hat = 1, Glasses = 0, BodyPaint = 2, Wheel = 2, Paraglider = 2, Horn = 2 };
        var cosmetics = new CosmeticsV16();
        cosmetics.IDsToCosmetics(ids);
        // Glasses 0 gives null. BodyPaint 2 appears as the red leg colour, and Wheel 2 as the
        // offroad rear wheels.
        Assert.Equal("Racer", cosmetics.zeepkist.itemName);
        Assert.Equal("Cap", cosmetics.hat.itemName);
        Assert.Null(cosmetics.glasses);
        Assert.Equal("Red", cosmetics.color_rightLeg.itemName);
        Assert.Equal("Offroad", cosmetics.rearwheels.itemName);
        // Comparing the JSON of both sets checks every ID field in one assertion.
        Assert.Equal(JsonUtility.ToJson(ids), JsonUtility.ToJson(cosmetics.GetIDs()));

        // 99 lies past the wardrobe for each field it is given, and each field not given stays 0.
        // So the soapbox and hat become error items, the front wheels stay null, and the
        // paraglider falls back to the canvas one.
        cosmetics.IDsToCosmetics(new CosmeticIDs { Zeepkist = 99, Hat = 99, BodyPaint = 99, Horn = 99 });
        Assert.True(cosmetics.zeepkist.isErrorCosmetic);
        Assert.True(cosmetics.hat.isErrorCosmetic);
        Assert.Null(cosmetics.frontwheels);
        Assert.Equal("Canvas", cosmetics.GetParaglider().itemName);
        // The copy replaces error items with defaults: the classic soapbox, no hat, the blue body
        // and the toot horn.
        CosmeticsV16 shown = cosmetics.GetNonErrorObjectCosmetics();
        Assert.Equal("Classic", shown.zeepkist.itemName);
        Assert.Null(shown.hat);
        Assert.Equal("Blue", shown.color_body.itemName);
        Assert.Equal("Toot", shown.horn.itemName);

        // An item of a shelf that belongs to other players is an error item on this one.
        CosmeticShelf shelf = CosmeticWardrobe.jw.everyZeepkist[2].parentShelf;
        shelf.isPlayerSpecific = true;
        shelf.PlayerSpecificIDs.Add(76561190000000077UL);
        cosmetics.IDsToCosmetics(ids);
        Assert.True(cosmetics.zeepkist.isErrorCosmetic);
        cosmetics.IDsToCosmeticsWithSteamID(ids, 76561190000000077UL);
        Assert.Equal("Racer", cosmetics.zeepkist.itemName);
    }
}
